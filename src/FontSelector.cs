using UnityEngine;

/// <summary>
/// Runs in edit mode, so the inspector values are copied to the statics in Awake and on every
/// Update. Font changes then show without entering play mode.
/// </summary>
[System.Serializable]
//Этот класс будет вызываться даже из кода редактора, как раз тут мы и будем делать вызовы
[ExecuteInEditMode]
public class FontSelector : MonoBehaviour
{
    [Header("Шрифт Ариал:")]
    public Font _ArialFont;

    [Header("Шрифт, выданный дизайнером:")]
    public Font _DefaultFont;

    static Font arialFont;
    static Font defaultFont;

    [Header("Шрифт дизайнера будет использоваться на Русском языке:")]
    public bool useInRussian;

    [Header("Шрифт дизайнера будет использоваться на английском языке:")]
    public bool useInEnglish = true;

    [Header("Шрифт дизайнера будет использоваться на ЛЮБОМ языке:")]
    public bool useInEveryLanguage;

    static bool _useEN, _useRU, _useALL;

    /// <summary>
    /// Returns the designer font for EN or RU when that language is enabled, or for any language
    /// when useInEveryLanguage is set. Otherwise it returns Arial. Before any Awake, both fonts are
    /// null.
    /// </summary>
    public static Font GetFont(string loc)
    {
        // && binds tighter than ||, so this reads as (EN and _useEN) or (RU and _useRU) or
        // _useALL.
        if (loc == "EN" && _useEN || loc == "RU" && _useRU || _useALL)
            return defaultFont;
        else
            return arialFont;
    }

    public static Font GetFont()
    {
        return GetFont(Words.GetLocalization());
    }

    void Awake()
    {
        arialFont = _ArialFont;
        //Если мы не поставили шрифт дизайнера, то используем Ариал, в противном случае, то что нам выдал дизайнер.
        if (_DefaultFont == null)
            defaultFont = _ArialFont;
        else
            defaultFont = _DefaultFont;


        _useEN = useInEnglish;
        _useRU = useInRussian;
        _useALL = useInEveryLanguage;
    }

    void Update()
    {
        //Записываем все что мы получили в редакторе юнити.
        arialFont = _ArialFont;
        //Если мы не поставили шрифт дизайнера, то используем Ариал, в противном случае, то что нам выдал дизайнер.
        if (_DefaultFont == null)
            defaultFont = _ArialFont;
        else
            defaultFont = _DefaultFont;


        _useEN = useInEnglish;
        _useRU = useInRussian;
        _useALL = useInEveryLanguage;
    }
}
