using UnityEngine;
/// <summary>
/// Placeholder hook for a rewarded video that resumes gameplay; its methods do nothing.
/// </summary>
public class WatchVideoToResumeGP : MonoBehaviour

{
   
    // Use this for initialization
    void Start()
    {
             
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowUnityAdForResumeGP()
    {
          
    }
}
