/*
 * Drives a UI slider as a health bar: setMaxHealth sets the range and fills it, and
 * setCurrentHealth moves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider slider;

    public void setMaxHealth(int maxHealth)
    {
        slider.maxValue = maxHealth;
        slider.value = maxHealth;
    }

    public void setCurrentHealth(int health)
    {
        slider.value = health;
    }
}
