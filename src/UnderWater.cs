/*
 * Counts the Water-tagged triggers this object overlaps, enabling the low-pass filter and particle
 * emission on entry and spawning a splash on the first entry and the last exit. Update shows the
 * waterfall splash only on blue-background levels while the player's control has a Water external
 * force.
 */
using System.Linq;
using UnityEngine;

public class UnderWater : MonoBehaviour
{
	public new ParticleSystem particleSystem;
	public GameObject splashPrefab;
	public GameObject waterfallSplash;

	AudioLowPassFilter lowPass;
	/// <summary>
	/// Counting overlaps makes adjoining water volumes act as one: leaving one while still inside
	/// another keeps the underwater state.
	/// </summary>
	int waterCounter;
	ParticleSystem.EmissionModule emissionModule;

	public void Awake()
	{
		// The emission module is a handle into the particle system, so setting enabled on this
		// copy takes effect.
		emissionModule = particleSystem.emission;
		lowPass = FindObjectOfType<AudioLowPassFilter>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Water")
		{
			lowPass.enabled = true;
			emissionModule.enabled = true;
			waterCounter++;

			if (waterCounter == 1) // First trigger for enter
				Instantiate(splashPrefab, transform.position + new Vector3(0.0f, -0.2f, 0.0f), Quaternion.identity);
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Water")
		{
			waterCounter--;

			if (waterCounter == 0) // Last trigger for exit
			{
				lowPass.enabled = false;
				emissionModule.enabled = false;
				Instantiate(splashPrefab, transform.position + new Vector3(0.0f, -0.2f, 0.0f), Quaternion.identity);
			}
		}
	}

	void Update()
	{
		if (GameInitializator.Instance.levelData != null && GameInitializator.Instance.levelData.bgColor == PredefinedColor.Blue && OdiumBase.Instance.control.externalForces.Count(x => x.forceType == ExternalForceType.Water) > 0)
		{
			waterfallSplash.SetActive(true);
		}
		else waterfallSplash.SetActive(false);
	}
}
