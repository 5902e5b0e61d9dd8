/*
 * Toggles a light fixture: the Light components beneath it and the emission colour of its child
 * renderers' emissive materials. Awake records each emissive material with its original colour and
 * adds a click sound. It switches everything off unless the object is named obj_ap2_lightSwitch.
 * Interact flips the state, and TamaraTurnOnLights acts only when the fixture is currently off.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightInteraction : MonoBehaviour, IInteractable
{
    Light[] lights;
    List<Renderer> allRenderer = new List<Renderer>();
    List<Material> emissiveLights = new List<Material>();
    List<Color> emissiveColor = new List<Color>();

    /// <summary>
    /// True means the next Interact turns the lights on. It stays false for obj_ap2_lightSwitch,
    /// whose lights keep their scene state at start.
    /// </summary>
    bool turnOn;

    AudioSource aSource;

    private void Awake()
    {
        lights = GetComponentsInChildren<Light>();

        // Only direct children's renderers are scanned, while lights are collected from all
        // descendants.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).GetComponent<Renderer>())
                allRenderer.Add(this.transform.GetChild(i).GetComponent<Renderer>());
        }

        for (int i = 0; i < allRenderer.Count; i++)
        {
            for (int j = 0; j < allRenderer[i].materials.Length; j++)
            {
                // A material counts as emissive when the red channel of its emission colour is
                // non-zero. Its original colour is stored at the same index so Interact can
                // restore it.
                if (allRenderer[i].materials[j].GetColor("_EmissionColor").r != 0)
                {
                    emissiveLights.Add(allRenderer[i].materials[j]);
                    emissiveColor.Add(allRenderer[i].materials[j].GetColor("_EmissionColor"));
                }                    
            }
        }

        if (gameObject.name != "obj_ap2_lightSwitch")
        {
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].enabled = false;
            }

            foreach (Material material in emissiveLights)
            {
                material.SetColor("_EmissionColor", new Color(0, 0, 0, 0));
            }

            turnOn = true;
        }

        aSource = gameObject.AddComponent<AudioSource>();
        aSource.loop = false;
        aSource.clip = (AudioClip)Resources.Load("Sounds/LightSwitch");
        aSource.spatialBlend = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        aSource.maxDistance = 10f;
        aSource.volume = 1;
    }

    public void TamaraTurnOnLights()
    {
        if (turnOn)
            Interact();
    }

    public void Interact()
    {
        for (int i = 0; i < lights.Length; i++)
        {
            // Each light is inverted on its own, so lights that start in different states stay
            // different.
            lights[i].enabled = !lights[i].enabled;
        }

        if (turnOn)
        {
            for (int i = 0; i < emissiveLights.Count; i++)
            {
                emissiveLights[i].SetColor("_EmissionColor", emissiveColor[i]);
            }
        }
        else
        {
            foreach (Material material in emissiveLights)
            {
                material.SetColor("_EmissionColor", new Color(0, 0, 0, 0));
            }
        }

        turnOn = !turnOn;

        aSource.Play();
    }
}
