/*
 * Runs a day/night cycle on one light each physics step. How directly the light points down,
 * clamped to 0..1, scales intensity and picks color and ambient from a gradient. The light rotates
 * while that value is positive. When it reaches 0, direction flips so the opposite side of the
 * same light is measured. With the cycle off, the light is held at full intensity with white
 * ambient.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SunMoon : MonoBehaviour
{
    public bool DayNightOn = true;
    public Gradient nightdayColor;

    private Light light;
    private float maxIntensity = 0.6f;
    private float minIntensity = 0f;
    private float minPoint = -0.1f;
    private float maxAmbient = 1f;
    private float minAmbient = 0f;
    private float minAmbientPoint = -0.1f;
    private int direction = 1;
    private float skySpeed = 0.1f;

    void Start()
    {
        // The Light must be on this object; FixedUpdate relies on it without a null check.
        light = gameObject.GetComponent<Light>();
    }

    void FixedUpdate()
    {
        if (DayNightOn)
        {
            // For example, a light pointing straight down gives dot 1 and intensity 0.6, while at
            // 60 degrees from down dot is 0.5 and intensity 0.3.
            float dot = Mathf.Clamp01(Vector3.Dot(light.transform.forward * direction, Vector3.down));
            float intensity = ((maxIntensity - minIntensity) * (dot));
            light.intensity = intensity;
            // The gradient is sampled at dot, so its left end is the color at the horizon and its
            // right end is the color overhead.
            light.color = nightdayColor.Evaluate(dot);
            RenderSettings.ambientLight = light.color;



            if (dot > 0 )
            {
                if (intensity> maxIntensity) { intensity = maxIntensity; direction = 1; }
                else
                    transform.Rotate(transform.forward * Time.fixedDeltaTime * skySpeed);
            }// Move the sun
            else
            {
                // Below the horizon the other side takes over, so at sunrise the sun does again.
                direction = -direction;
            }
        }
        else
        {
            // Ignores the light's current angle entirely while the cycle is off.
            light.intensity = maxIntensity;
            RenderSettings.ambientLight = Color.white;
        }
    }
}
