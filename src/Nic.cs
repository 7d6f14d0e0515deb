/*
 * Drives the Nic scene: a finished touch that hits a tagged object starts one animation with its
 * sound, but only while no animation is running, and BackToMenu or the Android back key return to
 * the menu. m_CurrentAnimation and m_CurrentTime, set by the PlayAnimation methods, tell UpdateSon
 * which timed sound or animation step to fire on each frame. When the animation stops, Update
 * crossfades to Stand and clears the busy flag, which lets the next touch through.
 */
using UnityEngine;

public class Nic : MonoBehaviour {

	private Animation m_Animation;
	
	// Etat de gestion des animations
	private bool m_bIsPlayingAnimation;
	
	// 0 : Nothing
	// 1 : Tease
	// 2 : Foot
	// 3 : Pirates
	// 4 : Danse
	private int m_CurrentAnimation;

	// Time
	private float m_CurrentTime;
	
	/// <summary>
	/// m_Foot counts kick ticks and m_FootTimer is the gap before the next one.
	/// </summary>
	private int m_Foot;
	private float m_FootTimer;
	private int m_PirateIndex;
	private int m_DanseIndex;

	// Use this for initialization
	private void Start () 
	{
		// m_Animation must be set before PlayAnimationStand, which plays through it.
		m_Animation = (GetComponent(typeof(Animation)) as Animation);
		PlayAnimationStand();
		
		m_bIsPlayingAnimation = false;
		m_CurrentAnimation = 0;
		m_FootTimer = 0.6f;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if (Application.platform == RuntimePlatform.Android &&
		    Input.GetKeyDown(KeyCode.Escape))
		{
			// Back to menu
			Application.LoadLevel("Menu");
		}

		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				Ray ray = Camera.main.ScreenPointToRay(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{
					if (!m_bIsPlayingAnimation)
					{
						// Restores full volume, since the dance ending fades it down.
						audio.volume = 1;
						if (hit.transform.gameObject.tag == "Nic")
						{
							m_CurrentAnimation = 1;
							AudioClip clip = Resources.Load("embeter") as AudioClip;
							audio.clip = clip;
							audio.Play ();
							
							// Case 1 in UpdateSon does nothing, so the clip above is the only
							// sound for Tease.
							PlayAnimationTease();
						}
						
						if (hit.transform.gameObject.tag == "Foot")
						{
							PlayAnimationFoot();
							AudioClip clip = Resources.Load("ballon_tete") as AudioClip;
							audio.clip = clip;
							audio.Play();
						}
						
						if (hit.transform.gameObject.tag == "Danse")
						{
							PlayAnimationDanse();
							AudioClip clip = Resources.Load("Danse_reduite") as AudioClip;
							audio.clip = clip;
							audio.Play();
							m_CurrentAnimation = 4;
						}
						
						if (hit.transform.gameObject.tag == "Pirates")
						{
							// Pirates plays no clip here; all of its sounds come from UpdateSon.
							PlayAnimationPirates();
						}
					}
					
					if (hit.transform.gameObject.tag == "BackToMenu")
					{
						Application.LoadLevel("Menu");
					}
				}
			}
		}
		
		if (!m_Animation.isPlaying)
		{
			m_Animation.CrossFade("Stand", 0.2f);
			m_bIsPlayingAnimation = false;
		}

		UpdateSon();
	}

	public void PlayAnimationStand()
	{
		m_Animation.Play("Stand");
	}

	public void PlayAnimationTease()
	{
		m_Animation.Play("Tease");
		m_bIsPlayingAnimation = true;
	}

	public void PlayAnimationFoot()
	{
		m_Animation.Play("Foot");
		m_bIsPlayingAnimation = true;
		m_CurrentAnimation = 2;
		m_CurrentTime = Time.time;
		m_Foot = 0;
		m_FootTimer = 0.6f;
	}

	public void PlayAnimationPirates()
	{
		m_Animation.Play("Pirates");
		m_bIsPlayingAnimation = true;
		m_CurrentAnimation = 3;
		m_CurrentTime = Time.time;
		m_PirateIndex = 0;
	}

	public void PlayAnimationDanse()
	{
		m_Animation.Play("DanseStart");
		m_bIsPlayingAnimation = true;
		m_CurrentAnimation = 4;
		m_DanseIndex = 0;
		m_CurrentTime = Time.time;
	}
	
	public void UpdateSon()
	{
		if (m_bIsPlayingAnimation)
		{
			switch (m_CurrentAnimation)
			{
			case 1:
				
				break;
				
			case 2:
				// The first kick sound comes after 0.6 seconds and the rest every 0.3 seconds. On
				// the fourth tick (m_Foot 3) the crowd clip plays instead, and no kick follows it.
				if (Time.time - m_CurrentTime > m_FootTimer)
				{
					// Traced from the code, kicks come at 0.6, 1.2 and 1.5 seconds and the crowd
					// at 1.8, because the timer only drops to 0.3 after the second kick; past
					// m_Foot 3 only the counter keeps rising.
					if (m_Foot == 1)
					{
						m_FootTimer = 0.3f;
					}

					if (m_Foot == 3)
					{
						AudioClip clip = Resources.Load("FootFoule") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_CurrentTime = Time.time ;
					}
					else if (m_Foot < 3)
					{
						AudioClip clip = Resources.Load("ballon_tir") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_CurrentTime = Time.time ;
					}
					
					m_Foot++;
				}
			    break;
				
					
			case 3 :
				// Each step waits from the previous one: bugle at 0.3 s, a silent 0.3 s step,
				// sabre_2 0.9 s later and sabre_1 2.05 s after that, about 3.55 s in all; index 4
				// matches no case and the sequence goes quiet.
				switch(m_PirateIndex)
				{
				case 0:
					if (Time.time - m_CurrentTime > 0.3f)
					{
						AudioClip clip = Resources.Load("pirate_clairon2") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_CurrentTime = Time.time;
						m_PirateIndex++;
					}
					break;
					
				case 1:
					if (Time.time - m_CurrentTime > 0.3f)
					{
						m_CurrentTime = Time.time;
						m_PirateIndex++;
					}
					break;
					
				case 2:
					if (Time.time - m_CurrentTime > 0.9f)
					{
						AudioClip clip = Resources.Load("sabre_2") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_CurrentTime = Time.time;
						m_PirateIndex++;
					}
					break;
					
				case 3:
					if (Time.time - m_CurrentTime > 2.05f)
					{
						AudioClip clip = Resources.Load("sabre_1") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_CurrentTime = Time.time;
						m_PirateIndex ++;
					}
					break;
				}
				break;
				
			case 4 :
				// DanseStart runs 0.3 s before Danse, and DanseFin follows 3.8 s later.
				switch(m_DanseIndex)
				{
				case 0 :
					if (Time.time - m_CurrentTime > 0.3f)
					{
						m_Animation.Play("Danse");
						m_CurrentTime = Time.time;
						m_DanseIndex++;
					}
					break;
				case 1:
					if (Time.time - m_CurrentTime > 3.8f)
					{
						m_Animation.Play("DanseFin");
						m_CurrentTime = Time.time;
						m_DanseIndex++;
					}
					break;
				case 2:
					// Lowers the volume by 0.05 each frame until the animation ends, so about 20
					// frames bring it from 1 to 0.
					audio.volume -= 0.05f;
					break;
				}
				break;

			case 5:
				break;
			}
		}
	}
};
