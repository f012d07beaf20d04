/*
 * Runs the Flappy scene: it spawns the stage prefabs st1 to st4 in turn ahead of the dragon,
 * pauses and resumes play, and plays sounds only when the saved "sound" value is 1. flappyBird
 * reads the static pauseFlag and calls the sound methods through ins, so Start must have run
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class flappyManager : MonoBehaviour {
	public static flappyManager ins;
	public GameObject pauseBox;
	public GameObject dragon;
	public static bool pauseFlag;
	public GameObject st1;
	public GameObject st2;
	public GameObject st3;
	public GameObject st4;

	private int fact;
	private bool genOnce;
	private int alterGen;
	public AudioSource audiBG;
	public AudioSource audiOther;
	public AudioSource audiCoin;
	public AudioClip button;
	public AudioClip blast;
	public AudioClip coin;

    void Start()
	{
		pauseFlag = false;
		ins = this;
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			audiBG.enabled = false;
			audiOther.enabled = false;
			audiCoin.enabled = false;
		}
    }


	void Update()
	{
		// Spawning works in 200-unit segments counted by fact. When the dragon is between x 20 and
		// 30 of the current segment, one stage is built at 200+200*fact and fact advances. For
		// example, with fact 0 and the dragon at x 25, a stage goes to x 200 and fact becomes 1.
		if(dragon.transform.position.x > 20 + 200*fact)
		{
			if(dragon.transform.position.x < 30+200*fact && !genOnce)
			{
				genOnce = true;

				if(alterGen == 0)
				{
					Instantiate(st1, new Vector3(200+200*fact, 0f, 0f), Quaternion.identity); 
					fact++;
					alterGen = 1;
				}

				else if(alterGen == 1)
				{
					Instantiate(st2, new Vector3(200+200*fact, 0f, 0f), Quaternion.identity); 
					fact++;
					alterGen = 2;
				}

				else if(alterGen == 2)
				{
					Instantiate(st3, new Vector3(200+200*fact, 0f, 0f), Quaternion.identity); 
					fact++;
					alterGen = 3;
				}

				else if(alterGen == 3)
				{
					Instantiate(st4, new Vector3(200+200*fact, 0f, 0f), Quaternion.identity); 
					fact++;
					alterGen = 0;
				}
			}
				
		}

		// genOnce is cleared 35 to 45 units into the segment the last spawn came from. After the
		// first spawn that is x 35 to 45, which re-arms the next window at x 220 to 230.
		if(dragon.transform.position.x > 35 + 200*(fact-1))
		{
			if(dragon.transform.position.x < 45+200*(fact-1) && genOnce)
			{
				genOnce = false;
			}
		}
	}


	public void Home()
	{
		// LoadScene switches scenes only at the end of the frame, so ButtonSound still runs here.
		SceneManager.LoadScene("HomePage");
		ButtonSound();
	}
		
	public void pause()
	{
		if(!flappyBird.endFlag)
		{
			pauseFlag = true;
			pauseBox.SetActive(true);
			dragon.GetComponent<Rigidbody>().isKinematic = true;
			ButtonSound();
			// Sources are muted only when sound is on, and play() re-enables them under the same
			// check.
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				audiBG.enabled = false;
				audiOther.enabled = false;
				audiCoin.enabled = false;
			}

			Android_Unity_Ads.ChaPing_Id = 1000;
			Android_Unity_Ads.ChaPingShow();
		}
	}

	public void play()
	{
		pauseFlag = false;
		pauseBox.SetActive(false);
		dragon.GetComponent<Rigidbody>().isKinematic = false;
		ButtonSound();
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			audiBG.enabled = true;
			audiOther.enabled = true;
			audiCoin.enabled = true;
		}
	}

	public void ButtonSound()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			audiOther.clip = button;
			audiOther.Play();
		}
	}

	public void BlastSound()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			audiOther.clip = blast;
			audiOther.Play();
		}
	}

	public void CoinSound()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			audiCoin.clip = coin;
			audiCoin.Play();
		}
	}

	public void watchVideoClick()
	{
		print("Call Your Reward Ads");
	}
}
