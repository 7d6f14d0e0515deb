/*
 * Records five seconds from the default microphone when the Record button is pressed, shows a
 * once-per-second countdown on a text mesh, then replays the take on m_AudioClip at pitch 1.6.
 * OnGUI starts a take only while m_bIsRecording is false, and Update runs the countdown through
 * that shared flag and the timer field. AnalyzeSound reads this object's audio output to derive
 * its loudness and dominant pitch.
 */
using UnityEngine;

public class MicroPhone : MonoBehaviour {

	private float rmsValue;
	private float dbValue;
	private float pitchValue;
	
	private int sampleCount = 1024;
	private float[] samples;
	private float[] spectrum;
	private float refValue = 0.1f;
	private float threshold = 0.02f;

	private bool m_bIsRecording;
	private float m_RecordTime;
	private int m_CountDown;

	public AudioSource m_AudioClip;
	public TextMesh m_Text;
	
	void Start()
	{
		samples = new float[sampleCount];
		spectrum = new float[sampleCount];
		m_bIsRecording = false;
		m_Text.text = "Doing Nothing";
	}

	void Update() 
	{
		if (m_bIsRecording)
		{
			if (Time.time - m_RecordTime > 1)
			{
				m_RecordTime = Time.time;
				m_CountDown--;
				m_Text.text = m_CountDown.ToString();
				if (m_CountDown == 0)
				{
					m_AudioClip.clip = audio.clip;
					m_AudioClip.pitch = 1.6f;
					m_bIsRecording = false;
					m_AudioClip.Play();
					Debug.Log("Playing");
				}
			}
		}
		
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 70, 200, 200), "Record"))
		{
			if (!m_bIsRecording)
			{
				// The clip is five seconds long at 48000 Hz and does not loop.
				audio.clip = Microphone.Start(null, false, 5, 48000);
				// The live recording plays muted on this object's own source, and the audible
				// replay happens later on m_AudioClip.
				audio.volume = 0;
				audio.Play();
				m_CountDown = 5;
				m_Text.text = m_CountDown.ToString();
				m_bIsRecording = true;
				m_RecordTime = Time.time;

				Debug.Log ("Recording");
			}
		}
	}

	void AnalyzeSound()
	{
		audio.GetOutputData(samples, 0);
		
		// compute the RMS value
		float sum = 0;
		for (int i = 0; i < sampleCount; ++i) 
		{
			sum += Mathf.Pow(samples[i],2);
		}
		
		rmsValue = Mathf.Sqrt(sum / sampleCount);
		// Level in decibels relative to refValue 0.1; silence gives an RMS of 0 and a log of
		// negative infinity, which the clamp turns into -160.
		dbValue = 20 * Mathf.Log10(rmsValue / refValue);
		if (dbValue < -160) 
			dbValue = -160;
		
		// get sound spectrum
		audio.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
		
		float maxV = 0;
		int maxN = 0;
		
		// find max 
		for (int i = 0; i < sampleCount; ++i) 
		{
			if (spectrum[i] > maxV && spectrum[i] > threshold) 
			{
				maxV = spectrum[i];
				maxN = i;
			}
		}
		
		float freqN = maxN; // pass the index to a float variable
		
		// interpolate index using neighbours
		if (maxN > 0 && maxN < sampleCount - 1) 
		{
			float dL = spectrum[maxN - 1] / spectrum[maxN];
			float dR = spectrum[maxN + 1] / spectrum[maxN];
			
			freqN += 0.5f * (dR * dR - dL * dL);
		}
		
		// convert index to frequency
		pitchValue = freqN * 24000 / sampleCount;	
	}

}
