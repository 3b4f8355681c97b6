/*
 * Tints this object's particle system by barrier type when the scene starts and looks up the
 * scene's OdiumBase; its trigger handler returns early for colliders not tagged Player.
 */
using UnityEngine;

public class Barrier : MonoBehaviour
{
	public BarrierType barrierType;
	protected OdiumBase odiumBase;

	/// <summary>
	/// Indexed by barrier type: 0 for SLOW, 1 for DIRECTION and 2 for ILLUSION, while SITUATIONAL
	/// and any other value keep the particle system's own start color.
	/// </summary>
	public static Color[] colors = new Color[] { new Color(0.3f, 0.5f, 0.9f), new Color(0.9f, 0.9f, 0.3f), new Color(0.3f, 0.9f, 0.3f) };

	private void Start()
	{
		odiumBase = FindObjectOfType<OdiumBase>();

		switch (barrierType)
		{
			case BarrierType.SLOW:
				GetComponent<ParticleSystem>().startColor = colors[0];
				break;
			case BarrierType.DIRECTION:
				GetComponent<ParticleSystem>().startColor = colors[1];
				break;
			case BarrierType.ILLUSION:
				GetComponent<ParticleSystem>().startColor = colors[2];
				break;
			case BarrierType.SITUATIONAL:
				break;
			default:
				break;
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag != "Player")
			return;
	}
}
