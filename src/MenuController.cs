/*
 * Drives the main menu. On Awake it logs a first-launch analytics event, builds twenty level
 * buttons, and opens the level list when StaticClass asks for it. If ads are enabled, it also
 * preloads an interstitial. LoadLevel starts an async scene load, and Update shows its progress on
 * the loading screen's slider. The remaining methods open store pages and log analytics events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class MenuController : MonoBehaviour
{
    public GameObject buttonTemplate;
    private Slider slider;
    private List<int> intList = null;
    AsyncOperation async;
    public GameObject loadingScreen;
    
    [Header("Show List Picker")]
    public GameObject scroll;
    public GameObject loading;

    // Use this for initialization
    void Awake()
    {
        // The key defaults to 1 when unset and is then set to 0, so the newUser event fires only
        // on the first launch.
        if (PlayerPrefs.GetInt("newPlayer", 1) == 1)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("newUser");
            PlayerPrefs.SetInt("newPlayer", 0);
        }
        // Update reads this slider every frame, so loadingScreen must have a Slider among its
        // children.
        slider = loadingScreen.GetComponentInChildren<Slider>();

        GenerateButtons();
        
        if(StaticClass.CrossSceneInformation == 1)
        {
            ShowListPicker();
            // Reset after use so the list picker opens only once for each request from another
            // scene.
            StaticClass.CrossSceneInformation = 0;
        }

        if (AdsManager.Instance.hasAds)
        {
            AdsManager.Instance.LoadRegular();
        }
    }

    private void GenerateButtons()
    {

        // Highest unlocked level, defaulting to 1. Example: with level 3, buttons 4 through 20 are
        // still created but are not interactable.
        int n = PlayerPrefs.GetInt("level", 1);

        for (int i = 1; i <= 20; i++)
        {

            GameObject newButton = Instantiate(buttonTemplate);
            newButton.GetComponent<ButtonScript>().SetText(i.ToString());
            newButton.SetActive(true);
            newButton.transform.SetParent(buttonTemplate.transform.parent);


            Button buttonObject = newButton.GetComponent<Button>();

            if(i > n)
            {
                buttonObject.interactable = false;
            }
        }
    }

    void Update()
    {
        // Before any LoadLevel call async is null, so the slider stays hidden until a load is in
        // progress.
        if (async != null && !async.isDone)
        {
            slider.gameObject.SetActive(true);
            slider.value = async.progress;
        }
        else {
            slider.gameObject.SetActive(false);
        }
    }

    public void LoadLevel(string levelName)
    {
        scroll.SetActive(false);
        loadingScreen.SetActive(true);
        async = SceneManager.LoadSceneAsync(levelName);
    }

    public void ShowListPicker()
    {
        loading.SetActive(false);
        scroll.SetActive(true);
    }
    
    public void RateAs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        UnityEngine.Analytics.Analytics.CustomEvent("RateAs");
    }

    public void MoreAps()
    {
        UnityEngine.Analytics.Analytics.CustomEvent("MoreAps");
        try
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=JalmeLio");
        }

        catch (System.Exception)
        {
        }
    }
}
