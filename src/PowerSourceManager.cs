/*
 * Every lifespan seconds it instantiates one of seven prefabs, the five power sources plus Shield
 * and AidBox, at a random point inside the Min/Max box. It destroys each copy lifespan seconds
 * later.
 */
using UnityEngine;

public class PowerSourceManager : MonoBehaviour {

    public GameObject PowerSource1;
    public GameObject PowerSource2;
    public GameObject PowerSource3;
    public GameObject PowerSource4;
    public GameObject PowerSource5;
    public GameObject Shield;
    public GameObject AidBox;

 
    

    GameObject oGunPower;

    int spawnGun;
    public float lifespan = 6f;
    public float MinX = -5f;
    public float MaxX = 5f;
    public float MinY = 0.6f;
    public float MaxY = 0.6f;
    public float MinZ = -5f;
    public float MaxZ = 5f;

    public GameObject Enemy;


    private float counter;

    GameObject[] aGunPower = new GameObject[7];

    // Use this for initialization
    void Start () {

        aGunPower [0] = PowerSource1;
        aGunPower[1] = PowerSource2;
        aGunPower[2] = PowerSource3;
        aGunPower[3] = PowerSource4;
        aGunPower[4] = PowerSource5;
        aGunPower[5] = Shield;
        aGunPower[6] = AidBox;
        
        counter = lifespan;
    }

    // Update is called once per frame
    void Update () {
        // Counts down by frame time; on reaching zero it spawns once and resets to lifespan, for
        // example 6 seconds.
        counter -= Time.deltaTime;
        if (counter <= 0)
        {
            SpawnGunPower();
            counter = lifespan;
        }
    }

    void SpawnGunPower()
    {

        // The int overload excludes 7, so each of the seven slots, including 5 for Shield and 6
        // for AidBox, has a one-in-seven chance.
        spawnGun = Random.Range(0, 7);

        float _x = Random.Range(MinX, MaxX);
        float _y = Random.Range(MinY, MaxY)    ;
        float _z = Random.Range(MinZ, MaxZ);


        if (Enemy != null)
        {

            if (Enemy.transform.position.x - 3 < _x && _x < Enemy.transform.position.x + 3)
            {

                // Inside a 3-unit square around Enemy on x and z, z is swapped for this spawner's
                // z while x is kept.
                if (Enemy.transform.position.z - 3 < _z && _z < Enemy.transform.position.z + 3)
                {
                    _z = transform.position.z;
                }

            }

        }



        GameObject powerSource = Instantiate(aGunPower[spawnGun], new Vector3(_x, _y, _z), Quaternion.identity);
        Destroy(powerSource, lifespan);


    }





}
