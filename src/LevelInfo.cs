/*
 * On start, moves a plane and a set of airports onto marker objects set in the Inspector, then
 * applies the level's skybox and fog. Start runs plane placement, airport placement and
 * environment settings in that order.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public GameObject planeStartPosition,PlaneObj;
    public GameObject[] AirportPositions,AirPorts;
    public bool isConnectingFlight;
    public Material SkyBoxMat;
    public bool isFog;




    void Start ()
    {
        InitPlaneSettings();
        InitAirportSettings();
        InitEnvSettings();
    }

    void InitEnvSettings()
    {
        // These are scene-wide render settings, so they replace whatever skybox and fog were
        // active before this level started.
        RenderSettings.skybox = SkyBoxMat;
        RenderSettings.fog = isFog;
    }
    #region Plane Intializer Setting
    public void InitPlaneSettings()
    {
        PlaneObj.transform.position = planeStartPosition.transform.position;
        PlaneObj.transform.rotation = planeStartPosition.transform.rotation;
    }
    #endregion

    #region AirPort Intializer Setting
    void InitAirportSettings()
    {
        Debug.Log("Airports " + AirPorts.Length + "Game Object: " + gameObject.name);
        for (int i = 0; i < AirPorts.Length; i++)
        {
            Debug.Log(" AirPorts[" + i +"]");
            AirPorts[i].SetActive(true);
            // AirportPositions is read with the same index as AirPorts, so it needs at least as
            // many entries; with three airports it reads markers 0 to 2.
            AirPorts[i].transform.position = AirportPositions[i].transform.position;
            AirPorts[i].transform.rotation = AirportPositions[i].transform.rotation;
        }
        // The third airport, which the loop just activated, is switched off again when present;
        // the length check stops arrays of two or fewer entries from being read out of range.
        if (AirPorts.Length > 2 && AirPorts[2] != null)
        {

            if (isConnectingFlight)
            {
                AirPorts[2].SetActive(false);
            }
            else
            {
                AirPorts[2].SetActive(false);
            }
        }

    }
    

    #endregion

}
