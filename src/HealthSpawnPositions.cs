/*
 * Spawns health pickups at free spawn points on a loop. After each 10-second wait, CreateHealth
 * places one pickup at a random free point and marks it taken. It links the pickup's
 * HealthRecovery to that point so collecting the pickup frees it again, then schedules the next
 * wait. If every point is taken, it only schedules the next wait.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class HealthSpawnPositions : MonoBehaviour
{
    public GameObject healthPrefab;
    public List<HealthPosition> healthPositionsList;
    int countEmptyPlaces;
    float timeSpawnHealth = 10;
	void Start ()
    {
        StartCoroutine(DelayToCreateHealth());
	}
	void CreateHealth ()
    {
        countEmptyPlaces = 0;
        for (int i = 0; i < healthPositionsList.Count; i++)
        {
            if (healthPositionsList[i].isEmpty)
            {
                countEmptyPlaces++;                
            }
        }
        if (countEmptyPlaces > 0)
        {
            // Picks any index and recurses until it lands on a free one; with four points and one
            // free, each try succeeds one time in four.
            int r = Random.Range(0, healthPositionsList.Count);
            if (healthPositionsList[r].isEmpty)
            {
                GameObject curHealth = Instantiate(healthPrefab, healthPositionsList[r].transform.position, Quaternion.identity);
                curHealth.transform.position = healthPositionsList[r].transform.position;
                curHealth.transform.localScale = Vector3.one;
                healthPositionsList[r].isEmpty = false;
                curHealth.transform.GetChild(0).GetComponent<HealthRecovery>()._position = healthPositionsList[r];
                StartCoroutine(DelayToCreateHealth());
            }
            else
            {              
                CreateHealth();
            }

        }
        else
        {            
            StartCoroutine(DelayToCreateHealth());            
        }
    }
    IEnumerator DelayToCreateHealth()
    {
        yield return  new WaitForSeconds(timeSpawnHealth);
        CreateHealth();
    }
}
