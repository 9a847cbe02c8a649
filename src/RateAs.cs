/*
 * Drives a five-star rating panel: tapping a star lights that many stars, then sends low ratings
 * to a feedback email and higher ones to the store listing. Opening the panel logs an analytics
 * event that depends on the scene, and closing it turns every star off again. The feedback address
 * is chosen from the company name after it is lowercased and stripped of spaces.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateAs : MonoBehaviour
{

	public GameObject[] starsOn;
	public GameObject[] starsOff;

	private string email = "dev00@mail.example";

	/// <summary>
	/// Resets all five stars on close so the panel opens unrated next time; both star arrays need
	/// at least five entries.
	/// </summary>
	void OnDisable()
	{
		for(int i =0; i < 5; i++)
		{
			starsOn[i].SetActive(false);
			starsOff[i].SetActive(true);
		}
	}
	void Awake()
	{
		email = GetEmail();
	}

    void OnEnable()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
            FlurryEvents.Instance.StringEvent("Tap Rate App MM");
        else
            FlurryEvents.Instance.StringEvent("Tap Reviw App PW");
    }
    
	string GetEmail()
	{
		string result = string.Empty;
		// Normalized so the name matches the lowercase, space-free case keys; an unlisted name
		// yields an empty address.
		string companyName = Application.companyName.ToLower().Trim().Replace(" ", string.Empty);
		switch (companyName)
		{
			case "mobilehero": result = "dev01@mail.example";
				break;
			case "assassinrevenge": result = "dev02@mail.example";
				break;
			case "bigmadgames": result = "dev03@mail.example";
				break;
			case "brosgames": result = "dev04@mail.example";
				break;
			case "cartoonworldgames": result = "dev05@mail.example";
				break;
			case "clickbangplay": result = "dev06@mail.example";
				break;
			case "furygamesteam": result = "dev07@mail.example";
				break;
			case "gamesarcade": result = "dev09@mail.example";
				break;
			case "gamingfever": result = "dev10@mail.example";
				break;
			case "lanridor": result = "dev11@mail.example";
				break;
			case "goreality": result = "dev12@mail.example";
				break;
			case "infinitylanestudio": result = "dev13@mail.example";
				break;
			case "innovategames": result = "dev14@mail.example";
				break;
			case "lifesimgames": result = "dev15@mail.example";
				break;
			case "mypocketgames": result = "dev16@mail.example";
				break;
			case "pixelisland": result = "dev17@mail.example";
				break;
			case "playunit": result = "dev18@mail.example";
				break;
			case "playmechanics": result = "dev19@mail.example";
				break;
			case "powergaming": result = "dev20@mail.example";
				break;
			case "princessdiarygames": result = "dev21@mail.example";
				break;
			case "supersportteam": result = "dev22@mail.example";
				break;
			case "taigagames": result = "dev23@mail.example";
				break;
			case "triggerteam": result = "dev24@mail.example";
				break;
			case "virtual3dworlds": result = "dev25@mail.example";
				break;
			case "vrhero": result = "dev26@mail.example";
				break;
			case "wildanimalsclan": result = "dev27@mail.example";
				break;
			case "wildanimalslife": result = "dev28@mail.example";
				break;
			case "wonderanimals": result = "dev29@mail.example";
				break;
			case "worldofcubes": result = "dev30@mail.example";
				break;
			case "epicmobilestudio": result = "dev08@mail.example";
				break;
			default: result = string.Empty;
				break;
		}
		return result;
	}

	/// <summary>
	/// n is the number of stars chosen, from 0 to 5: stars below n are turned on and the rest off,
	/// so n = 3 lights the first three.
	/// </summary>
	public void RateAsButton(int n)
	{
		for(int i = 0; i < n; i++)
		{
			starsOn[i].SetActive(true);
			starsOff[i].SetActive(false);
		}
	
		for(int i = n; i< 5; i++)
		{
			starsOn[i].SetActive(false);
			starsOff[i].SetActive(true);
		}
		// Two exact spellings of one company name skip the rating split and always open the
		// alternative store's listing; unlike GetEmail, this check is sensitive to case and
		// spaces.
		if (Application.companyName != "Amazing Games" && Application.companyName != "AmazingGames")
		{
			// Ratings below 4 open a mail draft to the company address with the product name as
			// subject and the rating in the body; n = 4 or 5 opens the store listing instead.
			if(n < 4)
			{
				Application.OpenURL("mailto:"+ GetEmail()+"?subject="+Application.productName+"&body=I rate this game at " + n.ToString());
			}
			else
			{
				Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
			}
		}
		else
		{
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
		}
	}
}
