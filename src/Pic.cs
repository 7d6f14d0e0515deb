/*
 * Drives the Pic scene: a finished touch on a tagged object starts the Tickle, Circus, Boire or
 * Pompier animation while none is running, and each PlayAnimation method also shows or hides the
 * props that animation needs. UpdateSon fires each animation's sounds on timers, and Pompier also
 * starts, 1.8 seconds after the touch, a flip-book of water textures on m_Eau. m_CurrentTime is
 * shared by the sound timers, that delay and the flip-book, so Pompier keeps its own siren start
 * time.
 */
using UnityEngine;

public class Pic : MonoBehaviour {

	private Animation m_Animation;

	// Etat de gestion de l'animation
	private bool m_bIsAnimated;
	private bool m_bIsPompier;
	private int m_Index;
	private float m_CurrentTime;

	// Etat de gestion des animations
	private bool m_bIsPlayingAnimation;
	private int m_CurrentAnimation;

	private int m_Boit;
	private float m_FloatBoit;
	/// <summary>
	/// Kept apart from m_CurrentTime because the water delay and the flip-book reset that field
	/// while the siren fades.
	/// </summary>
	private float m_CurrentTimePompier;

	public GameObject m_Eau;

	// Use this for initialization
	private void Start () 
	{
		m_Animation = (GetComponent(typeof(Animation)) as Animation);
		m_bIsAnimated = false;
		PlayAnimationStand();
		// The water quad stays hidden until StartAnim.
		m_Eau.active = false;
		m_bIsPompier = false;
		m_bIsPlayingAnimation = false;
		m_Boit = 0;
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
						// Resets the volume that the Pompier fade lowers.
						audio.volume = 1;

						if (hit.transform.gameObject.tag == "Pic")
						{
							PlayAnimationTickle();
						}
						
						if (hit.transform.gameObject.tag == "Circus")
						{
							PlayAnimationCircus();
						}
						
						if (hit.transform.gameObject.tag == "Boire")
						{
							PlayAnimationBoire();
						}
						
						if (hit.transform.gameObject.tag == "Pompier")
						{
							PlayAnimationPompier();
							m_bIsPompier = true;
							// Starts the 1.8 s delay that Update checks before the water
							// flip-book.
							m_CurrentTime = Time.time;
						}
					}
					
					if (hit.transform.gameObject.tag == "BackToMenu")
					{
						Application.LoadLevel("Menu");
					}
				}
			}
		}

		// Find runs on every idle frame here, hiding the circus props again after Circus ends.
		if (!m_Animation.isPlaying)
		{
			m_Animation.CrossFade("Stand", 0.2f);
			m_bIsPlayingAnimation = false;
			GameObject.Find("ballon").gameObject.renderer.enabled = false;
			GameObject.Find("planche").gameObject.renderer.enabled = false;
		}

		if (m_bIsPompier)
		{
			if (Time.time - m_CurrentTime > 1.8f)
			{
				// m_CurrentTime is not reset here, so the first texture loads on the next frame
				// and later ones about every 0.067 s.
				StartAnim();
				m_bIsPompier = false;
			}
		}
		
		if (m_bIsAnimated)
		{
			UpdateAnim();
		}

		UpdateSon ();
	}
	
	private void StartAnim()
	{
		m_bIsAnimated = true;
		m_Eau.active = true;
		m_Index = 0;
	}
	
	private void UpdateAnim()
	{
		// About 15 frames a second, so the 27 frames take roughly 1.8 s.
		if (Time.time - m_CurrentTime > 0.0666666667f)
		{
			if (m_Index < 27)
			{
				// The index is appended as is: 5 gives FX_eau_fin_005 and 12 gives
				// FX_eau_fin_0012.
				m_Eau.renderer.material.mainTexture = Resources.Load("FX_eau_fin_00" + m_Index) as Texture; 
	
				m_Index++;
			}
			else
			{
				m_bIsAnimated = false;
				m_Eau.active = false;
				// Also cuts the siren if it is still fading.
				audio.Stop();
			}
			
			m_CurrentTime = Time.time;
		}
	}
	
	public void PlayAnimationStand()
	{
		m_Animation.Play("Stand");
	}
	
	public void PlayAnimationTickle()
	{
		m_Animation.Play("Tickle");
		m_bIsPlayingAnimation = true;

		m_CurrentAnimation = 2;
		m_CurrentTime = Time.time;
	}
	
	public void PlayAnimationCircus()
	{
		m_Animation.Play("Circus");
		m_bIsPlayingAnimation = true;

		m_CurrentAnimation = 4;
		m_CurrentTime = Time.time;

		// Circus hides the bottle props and shows ballon and planche; Boire does the reverse.
		GameObject.Find("paille").gameObject.renderer.enabled = false;
		GameObject.Find("etiquette").gameObject.renderer.enabled = false;
		GameObject.Find("eau 1").gameObject.renderer.enabled = false;
		GameObject.Find("bouteille01").gameObject.renderer.enabled = false;

		GameObject.Find("ballon").gameObject.renderer.enabled = true;
		GameObject.Find("planche").gameObject.renderer.enabled = true;

	}

	public void PlayAnimationBoire()
	{
		m_Animation.Play("Boire");
		m_bIsPlayingAnimation = true;

		m_CurrentAnimation = 3;
		m_CurrentTime = Time.time;
		m_Boit = 0;
		m_FloatBoit = 1.2f;

		GameObject.Find("paille").gameObject.renderer.enabled = true;
		GameObject.Find("etiquette").gameObject.renderer.enabled = true;
		GameObject.Find("eau 1").gameObject.renderer.enabled = true;
		GameObject.Find("bouteille01").gameObject.renderer.enabled = true;

		GameObject.Find("ballon").gameObject.renderer.enabled = false;
		GameObject.Find("planche").gameObject.renderer.enabled = false;
	}
	
	public void PlayAnimationPompier()
	{
		m_Animation.Play("Pompier");
		m_bIsPlayingAnimation = true;

		m_CurrentAnimation = 5;
		m_CurrentTimePompier = Time.time;
		
		AudioClip clip = Resources.Load("sirene") as AudioClip;
		audio.clip = clip;
		audio.Play();

		GameObject.Find("paille").gameObject.renderer.enabled = false;
		GameObject.Find("etiquette").gameObject.renderer.enabled = false;
		GameObject.Find("eau 1").gameObject.renderer.enabled = false;
		GameObject.Find("bouteille01").gameObject.renderer.enabled = false;

		GameObject.Find("ballon").gameObject.renderer.enabled = false;
		GameObject.Find("planche").gameObject.renderer.enabled = false;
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
				if (Time.time - m_CurrentTime > 0.2f)
				{
					AudioClip clip = Resources.Load("rire") as AudioClip;
					audio.clip = clip;
					audio.Play();
					// Adding 50 pushes the next trigger about 50 s out, so the laugh plays once
					// per tickle.
					m_CurrentTime = Time.time + 50;
				}
				break;
				
					
			case 3 :
				// Traced: Boire_2 at 1.2 s, boire 1.5 s later, then ahh 1.0 s after that (3.7 s
				// in); m_Boit 3 then matches no case.
				if (Time.time - m_CurrentTime > m_FloatBoit)
				{
					switch(m_Boit)
					{
					case 0 :
						AudioClip clip = Resources.Load("Boire_2") as AudioClip;
						audio.clip = clip;
						audio.Play();
						m_Boit++;
						m_CurrentTime = Time.time;
						m_FloatBoit = 1.5f;
						break;
						
					case 1 :
						AudioClip clip2 = Resources.Load("boire") as AudioClip;
						audio.clip = clip2;
						audio.Play();
						m_Boit++;
						m_FloatBoit = 1.0f;
						m_CurrentTime = Time.time;
						break;
						
					case 2 :
						AudioClip clip3 = Resources.Load("ahh") as AudioClip;
						audio.clip = clip3;
						audio.Play();
						m_Boit++;
						m_CurrentTime = Time.time;
						break;
					}
				}
				break;
				
				case 4 :
					if (Time.time - m_CurrentTime > 0.5f)
					{
						AudioClip clip = Resources.Load("equilibre_3") as AudioClip;
						audio.clip = clip;
						audio.Play();
						// As with the laugh, the 50 s offset keeps this clip to one play per
						// circus.
						m_CurrentTime = Time.time + 50;
					}
				break;

				case 5 :
					// The fade starts 1.6 s after the siren and drops 0.05 per frame; Stop runs
					// once the volume reads 0.
					if (Time.time - m_CurrentTimePompier > 1.6f)
					{
						audio.volume -= 0.05f;
						if (audio.volume == 0)
						{
							audio.Stop();
						}
					}
				break;
			}
		}
	}
};
