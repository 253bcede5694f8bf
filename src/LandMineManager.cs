/*
 * Every lifespan seconds it instantiates one of five assigned prefabs at a random point inside the
 * Min/Max box. It destroys that copy lifespan seconds later, about when the next one appears.
 */
using UnityEngine;

public class LandMineManager : MonoBehaviour {

    public GameObject PowerSource1;
    public GameObject PowerSource2;
    public GameObject PowerSource3;
    public GameObject PowerSource4;
    public GameObject PowerSource5;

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

    GameObject[] aGunPower = new GameObject[5];

    // Use this for initialization
    void Start () {

        aGunPower [0] = PowerSource1;
        aGunPower[1] = PowerSource2;
        aGunPower[2] = PowerSource3;
        aGunPower[3] = PowerSource4;
        aGunPower[4] = PowerSource5;
        
        counter = lifespan;
    }

    // Update is called once per frame
    void Update () {
        counter -= Time.deltaTime;
        if (counter <= 0)
        {
            SpawnGunPower();
            counter = lifespan;
        }
    }

    void SpawnGunPower()
    {

        // The int overload excludes its upper bound, so this picks index 0 to 4, which Start
        // filled from PowerSource1 to PowerSource5.
        spawnGun = Random.Range(0, 5);

        float _x = Random.Range(MinX, MaxX);
        // MinY and MaxY are both 0.6 by default, so the height stays fixed unless they are
        // changed.
        float _y = Random.Range(MinY, MaxY);
        float _z = Random.Range(MinZ, MaxZ);

        if (Enemy != null)
        {

            // If the point lies within 3 units of Enemy on both x and z, only z is replaced by
            // this spawner's own z; x stays as drawn.
            if (Enemy.transform.position.x - 3 < _x && _x < Enemy.transform.position.x + 3)
            {

                if (Enemy.transform.position.z - 3 < _z && _z < Enemy.transform.position.z + 3)
                {
                    _z = transform.position.z;
                }

            }

        }



        GameObject landMine = Instantiate(aGunPower[spawnGun], new Vector3(_x, _y, _z), Quaternion.identity);
        Destroy(landMine, lifespan);


    }





}
