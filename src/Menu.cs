/*
 * Runs the menu scene: more than a second after start, both characters are set to their standing
 * animation on every frame, and a finished touch that hits an object tagged Nic or Pic loads the
 * scene with that name.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public GameObject m_Pic;
	public GameObject m_Nic;

	private float m_CurrentTime;

	private void Start ()
	{
		m_CurrentTime = Time.time;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if (Time.time - m_CurrentTime > 1)
		{
			(m_Pic.GetComponent(typeof(Animation)) as Animation).Play("PicStand");
			(m_Nic.GetComponent(typeof(Animation)) as Animation).Play("NicStand");
		}

		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				// The ray is cast from the mouse position, not from touch.position.
				Ray ray = Camera.main.ScreenPointToRay(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.transform.gameObject.tag == "Nic")
					{
						Application.LoadLevel("Nic");
					}
					
					if (hit.transform.gameObject.tag == "Pic")
					{
						Application.LoadLevel("Pic");
					}
				}
			}
		}
	}
}
