/*
 * Spawns copies of repseanobj in turn at five spawn points, each one five seconds after Spwan_fun
 * is called. spwnpos remembers the next point and goes back to 0 after the fifth, so civispwn must
 * hold at least five entries.
 */
using UnityEngine;
using System.Collections;

public class respwaning : MonoBehaviour
{
    public GameObject repseanobj;
    public GameObject[] civispwn;
    public int spwnpos;
	// Use this for initialization
	void Start ()
    {
        // Start always resets the rotation to the first spawn point.
        spwnpos =0 ;
	
	}
	
	// Update is called once per frame
	void Update ()
    {
       
	
	}
    public void Spwan_fun()
    {
        StartCoroutine(Sp());
    }
    /// <summary>
    /// Scaled-time delay, so a paused game (timeScale 0) holds the spawn.
    /// </summary>
    IEnumerator Sp()
    {
        yield return new WaitForSeconds(5.0f);
        Sp_pos();
    }
    public void Sp_pos() 
    { 
         // Example: five calls spawn at points 0, 1, 2, 3, 4, and the sixth call is back at point
         // 0. A spwnpos outside 0 to 4 spawns nothing and stays unchanged.
         switch (spwnpos)
            {


                case 0:
                    if (spwnpos == 0)
                    {
                        Instantiate(repseanobj, civispwn[0].transform.position, Quaternion.identity);
                        spwnpos++;
                    }
                   
                  break;
                case 1:

                    if (spwnpos == 1)
                    {
                        Instantiate(repseanobj, civispwn[1].transform.position, Quaternion.identity);
                        spwnpos++;
                    }

               
					break;

                case 2:
                    if (spwnpos == 2)
                    {
                        Instantiate(repseanobj, civispwn[2].transform.position, Quaternion.identity);
                        spwnpos++;
                    } 
                     
                    break;


                case 3:
                    if (spwnpos == 3)
                    {
                        Instantiate(repseanobj, civispwn[3].transform.position, Quaternion.identity);
                        spwnpos++;
                    }
                   
                    break;

                case 4:
                    if(spwnpos ==4)
                    {
                        Instantiate(repseanobj, civispwn[4].transform.position, Quaternion.identity);
                        spwnpos = 0;
                    }
                    break;
            }
    }
}
