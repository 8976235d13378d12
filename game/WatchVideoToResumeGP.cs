using UnityEngine;
/// <summary>
/// Shows a rewarded video; once it was watched, VideoWatched = 1 lets ControllerScript respawn the
/// bus and resume gameplay.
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
        RewardedVideoService.Show(watched =>
        {
            if (watched)
                PlayerPrefs.SetInt("VideoWatched", 1);
        });
    }
}
