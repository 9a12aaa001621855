/*
 * Each Toggle call flips whether its panel is shown.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public GameObject panel;

	public void Toggle(bool show)
	{
		panel.SetActive(!panel.activeSelf);
	}
}
