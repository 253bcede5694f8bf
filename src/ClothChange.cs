using UnityEngine;

public class ClothChange : MonoBehaviour
{

    public Texture cloth;
    public GameObject player;

    // Use this for initialization
    void Start()
    {
        // Reading .material gives this renderer its own material instance, so only this player's
        // texture changes. This happens once, at Start.
        player.GetComponent<SkinnedMeshRenderer>().material.mainTexture = cloth;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
