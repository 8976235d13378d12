/*
 * Loads the stored level number into the shared static field. Awake runs before any Start in the
 * scene, so later components read the updated value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ObjectiveController : MonoBehaviour
{
    public GameObject[] Objectives;
    public Text[] Description;
    [HideInInspector]
    public LevelInfo LevelDetails;
    public GameObject[] Levels;

    public ObjectiveController()
    {
    }

    public virtual void Awake()
    {
        GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
    }

    public virtual void Main()
    {
    }
}
