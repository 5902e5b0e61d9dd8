/*
 * Shows a phone model with a clock and SMS panels that slides into and out of view when T is
 * pressed during normal movement. The phone moves 0.01 local units per frame between its starting
 * position and a hidden position at y = -0.4. It is deactivated while it sits exactly at the
 * hidden height. Child lights fade to their recorded intensities as the phone appears and fade
 * down as it leaves. The clock shows hour 19 with a minute built from a base of 13, and both
 * messages stamp that time and play SMS and vibration sounds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class PlayerMobile : MonoBehaviour
{
    Vector3 startPosition;
    Vector3 endPosition;

    bool shouldBeVisible;
    int currentMinute;
    bool visible;

    GameObject smsPanel;
    GameObject endPanel;
    GameObject mobilePhone;

    GameObject trykT;

    Text timeText;

    Camera mobileCamera;

    bool haveTBeenPressed;

    Light[] lights;
    List<float> lightValue = new List<float>();

    void Start()
    {
        smsPanel = transform.Find("obj_ap4_mobile/Canvas/SMSPanel").gameObject;
        endPanel = transform.Find("obj_ap4_mobile/Canvas/EndPanel").gameObject;
        timeText = transform.Find("obj_ap4_mobile/Canvas/TimeText").gameObject.GetComponent<Text>();
        trykT = GameObject.Find("TrykT");

        mobilePhone = transform.Find("obj_ap4_mobile").gameObject;
        mobileCamera = gameObject.GetComponent<Camera>();

        startPosition = mobilePhone.transform.localPosition;
        // Only y changes, so the phone drops straight down out of view.
        endPosition = new Vector3(mobilePhone.transform.localPosition.x, -0.4f, mobilePhone.transform.localPosition.z);
        shouldBeVisible = true;

        smsPanel.SetActive(false);
        endPanel.SetActive(false);

        // Base minute that GetCurrentMinute adds elapsed minutes to.
        currentMinute = 13;

        lights = GetComponentsInChildren<Light>();
        haveTBeenPressed = true;

        foreach (Light light in lights)
        {
            lightValue.Add(light.intensity);
        }
    }

    void Update()
    {
        WriteTime();
        // Requiring the first-person controller keeps T from toggling twice while an item is held,
        // since MovingInteractableItem handles T then.
        if (Input.GetKeyDown(KeyCode.T) && PlayerController.firstPersonController.enabled)
            ChangeVisibility();

        if (shouldBeVisible)
        {
            MoveIntoView();
            ChangeLightToOriginal();
        }
        else
        {
            MoveAwayFromView();
            ChangeLightIntensityDown();
        }

        // MoveTowards lands exactly on its target, so this exact comparison becomes true once the
        // phone reaches the hidden height.
        if (mobilePhone.transform.localPosition.y == endPosition.y)
        {
            visible = false;
            mobilePhone.SetActive(false);
        }
        else
        {
            visible = true;
            mobilePhone.SetActive(true);
        }
    }

    private void ChangeLightToOriginal()
    {
        for (int i = 0; i < lights.Length; i++)
        {
            if (lights[i].intensity < lightValue[i])
                lights[i].intensity += 5f * Time.deltaTime;
        }
    }

    private void ChangeLightIntensityDown()
    {
        foreach (Light light in lights)
        {
            light.intensity -= 5f * Time.deltaTime;
        }
    }

    private void WriteTime()
    {
        timeText.text = "19:" + GetCurrentMinute();
    }

    private int GetCurrentMinute()
    {
        // Example: a time value of 125 gives 125 / 60 = 2 with whole-number division, so the
        // minute is 15 and the clock reads "19:15".
        return currentMinute + GameManager.timeManager.GetCurrentTime() / 60;
    }

    public void TamaraMessage()
    {
        smsPanel.SetActive(true);
        smsPanel.transform.Find("SMSTime").GetComponent<Text>().text = "19:" + GetCurrentMinute();
        SMSSound();
    }

    public void EndGameMessage()
    {
        endPanel.SetActive(true);
        endPanel.transform.Find("EndTime").GetComponent<Text>().text = "19:" + GetCurrentMinute();
        SMSSound();
    }

    private void SMSSound()
    {
        // Each message adds two new AudioSources to this object.
        AudioSource aSource = gameObject.AddComponent<AudioSource>();
        AudioSource aSource2 = gameObject.AddComponent<AudioSource>();

        aSource.clip = (AudioClip)Resources.Load("Sounds/SMS");
        aSource2.clip = (AudioClip)Resources.Load("Sounds/Vibration");

        aSource.Play();
        aSource2.Play();
    }

    public void ChangeMobileCamera()
    {
        mobileCamera.enabled = !mobileCamera.enabled;
    }

    public bool GetVisibility()
    {
        return visible;
    }

    public void ChangeVisibility()
    {
        shouldBeVisible = !shouldBeVisible;

        if (haveTBeenPressed)
            trykT.SetActive(false);

        haveTBeenPressed = true;
    }

    void MoveIntoView()
    {
        // The step is per frame and not scaled by time, so the slide speed follows the frame rate.
        mobilePhone.transform.localPosition = Vector3.MoveTowards(mobilePhone.transform.localPosition, startPosition, .01f);
    }

    void MoveAwayFromView()
    {
        mobilePhone.transform.localPosition = Vector3.MoveTowards(mobilePhone.transform.localPosition, endPosition, .01f);
    }
}
