/*
 * Shows frames per second in a label, counting frames until more than updateInterval seconds of
 * real time pass, then dividing.
 */
using System.Reflection;
using UnityEngine;

[Obfuscation(Exclude=true)]
public class FPSCounter : MonoBehaviour
{
   	public float updateInterval = 0.5f;
	
	private double lastInterval;
	private int frames = 0;
	private float fps;

    public UILabel label;
    	
	void Start()
	{
        lastInterval = Time.realtimeSinceStartup;
		frames = 0;
    }
	
	void Update()
	{
		++frames;
        float timeNow = Time.realtimeSinceStartup;
        if(timeNow > lastInterval + updateInterval)
			{
            // Example: 40 frames over 0.5 s shows 80.00.
            fps = frames / (timeNow - (float)lastInterval);
				frames = 0;
				lastInterval = timeNow;

            label.text = fps.ToString("f2");
			}
		}
}
