using UnityEngine;
using System.Collections;
 
public class SkidTrail : MonoBehaviour
{
	[SerializeField] float persistTime;
	[SerializeField] float fadeDuration;
	float startAlpha;
 
	IEnumerator Start()
	{
		while (true)
		{
			// check if we're no longer a child of a skidmarks object, because it was detached while drifting
			yield return new WaitForSeconds(1f);
			if (transform.parent == null)
			{
				Color startCol = renderer.material.color;
				if (CarController.anyOnGround)
				{
					yield return new WaitForSeconds(persistTime);
					float t = Time.time;
					while (Time.time < t + fadeDuration)
					{
						float i = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
						renderer.material.color = startCol * new Color(1, 1, 1, 1 - i);
						yield return null;
					}
				}
				Destroy(this.gameObject);
			}
		}
	}
 
} 
