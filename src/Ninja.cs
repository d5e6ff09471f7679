using UnityEngine;
public class Ninja : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Throws if this object lacks a PlayerAudio component.
        GetComponent<PlayerAudio>().SoundSub1();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
