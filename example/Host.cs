using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: runs frames with the input held, and prints the screen's stand-in.
/// </summary>
public static class Host
{
    /// <summary>
    /// One step: "N name=value ..." runs N frames with those inputs held (axes as numbers, buttons
    /// and keys 1 or 0, mouse=x,y in screen pixels); "look" prints the screen. Blank lines and
    /// lines starting with # are skipped. False once the game has loaded a level or quit.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        if (words[0] == "look")
        {
            Console.Write(Look());
            return true;
        }
        Dictionary<string, float> held = new Dictionary<string, float>();
        foreach (string word in words.Skip(1))
        {
            string[] pair = word.Split('=');
            if (pair[0] == "mouse")
            {
                float[] xy = pair[1].Split(',').Select(Number).ToArray();
                Input.mousePosition = new Vector3(xy[0], xy[1], 0);
            }
            else
            {
                held[pair[0]] = Number(pair[1]);
            }
        }
        Input.Set(held);
        for (int i = int.Parse(words[0]); i > 0; i--)
        {
            Engine.Frame();
            if (Engine.LoadedLevel != null || Engine.QuitAsked)
            {
                return false;
            }
        }
        return true;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The renderer's stand-in: the last frame's GUI labels, the enabled cameras, and each active
    /// object with its position, angles, enabled UI, sound and particles.
    /// </summary>
    public static string Look()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "-- frame {0}, time {1:F2}", Engine.frame, Time.time));
        foreach (string label in Engine.Labels)
        {
            screen.AppendLine("gui " + label);
        }
        foreach (GameObject go in Engine.Objects())
        {
            Camera camera = go.GetComponent<Camera>();
            if (camera != null && camera.enabled)
            {
                screen.AppendLine("camera " + go.name);
            }
        }
        foreach (GameObject go in Engine.Objects())
        {
            screen.Append(string.Format("{0} {1} {2}", go.name, go.transform.position, go.transform.eulerAngles));
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Slider slider = go.GetComponent<Slider>();
            if (text != null && text.enabled)
            {
                screen.Append(" text \"" + text.text + "\"");
            }
            if (image != null && image.enabled)
            {
                screen.Append(" image " + (image.sprite == null ? "-" : image.sprite.name) + " " + image.color + " scale " + go.transform.localScale);
            }
            AudioSource sound = go.GetComponent<AudioSource>();
            if (sound != null)
            {
                screen.Append(" sound " + (sound.clip == null ? "-" : sound.clip.name) + (sound.isPlaying ? " playing" : "") + (sound.loop ? " looped" : "") + " one-shots " + sound.oneShots);
            }
            ParticleSystem particles = go.GetComponent<ParticleSystem>();
            if (particles != null)
            {
                screen.Append(string.Format(CultureInfo.InvariantCulture, " particles{0}{1} rate {2} speed {3}", particles.enableEmission ? " emitting" : "", particles.isPlaying ? " playing" : "", particles.emissionRate, particles.startSpeed));
            }
            if (slider != null && slider.enabled)
            {
                screen.Append(" slider " + slider.value.ToString("F2", CultureInfo.InvariantCulture));
            }
            screen.AppendLine();
        }
        return screen.ToString();
    }
}
