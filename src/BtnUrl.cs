/*
 * Opens external pages from UI buttons: a privacy policy page and a store page, chosen by the
 * application's company name after it is reduced to a lookup key. Start builds that key once, so
 * both button methods depend on Start having run. OpenPolicy prefers the URL supplied by GBNHZinit
 * and falls back to the company table only when that URL is too short. OpenGameURL either links to
 * this app's own listing or, when isMoreGames is set, logs an analytics event and opens the
 * company's developer page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnUrl : MonoBehaviour
{
	/// <summary>
	/// Set per button in the Inspector: false makes OpenGameURL open this app's own store listing,
	/// true opens the company's list of games.
	/// </summary>
	[SerializeField]
	private bool isMoreGames;
	/// <summary>
	/// Lookup key shared by both switch statements; for example a company name of " My Studio "
	/// becomes "mystudio".
	/// </summary>
	private string companyName;

	public void Start()
	{
		// Lowercasing and removing every space lets the case labels match whatever capitalization
		// and spacing the company name setting uses; Trim adds only the removal of other outer
		// whitespace such as tabs, since Replace already drops the spaces.
		companyName = Application.companyName.ToLower().Trim().Replace(" ", string.Empty);
	}

#region buttonPrivacyPolicy
	public void OpenPolicy()
	{
		// The URL from GBNHZinit is used unchanged whenever it has at least ten characters; the
		// table below is only a fallback.
		string url = GBNHZinit.GetPrivacyPolicyUrl();
		// A length under ten counts as no usable URL, so an empty or very short value triggers the
		// lookup; a company key with no case leaves that short value in place, and it is still
		// opened.
		if(url.Length < 10)
		{
			// Each case sets the policy page for one company key; keys must match the normalized
			// form built in Start, lowercase with no spaces.
			switch (companyName)
			{
				case "mobilehero":
                    url = "https://dev01.example/mobilehero/single-post/2017/02/16/MOBILE-HERO-PRIVACY-POLICY";
					break;
				case "assassinrevenge":
                    url = "http://dev02.example/assassinrevenge/single-post/2017/03/23/ASSASSIN-REVENGE-PRIVACY-POLICY";
					break;
				case "bigmadgames":
                    url = "https://dev03.example/bigmadgames/single-post/2017/02/16/BIG-MAD-GAMES-PRIVACY-POLICY";
					break;
				case "brosgames":
                    url = "https://dev04.example/brosgames/single-post/2017/02/16/BROS-GAMES-PRIVACY-POLICY";
					break;
				case "cartoonworldgames":
				    url = "https://dev05.example/cartoonworldgames/single-post/2017/02/16/CARTOON-WORLD-GAMES-PRIVACY-POLICY";
					break;
				case "clickbangplay":
				    url = "https://dev06.example/clickbangplay/single-post/2017/02/16/CLICK-BANG-PLAY-PRIVACY-POLICY";
					break;
				case "furygamesteam":
				    url = "http://dev07.example/furygamesteam/single-post/2017/03/27/FURY-GAMES-TEAM-PRIVACY-POLICY";
					break;
				case "epicmobilestudio":
				    url = "https://dev08.example/epicmobilestudio/single-post/2017/04/03/EPIC-MOBILE-STUDIO-PRIVACY-POLICY";
					break;
				case "gamesarcade":
				    url = "http://dev09.example/gamesarcade/single-post/2017/02/16/GAMES-ARCADE-PRIVACY-POLICY";
					break;
				case "gamingfever":
				    url = "https://dev10.example/gamingfever/single-post/2017/02/16/GAMING-FEVER-PRIVACY-POLICY";
					break;
				case "lanridor":
				    url = "http://dev11.example/gamesbannernetwork/single-post/2017/02/16/GAMES-BANNER-NETWORK-PRIVACY-POLICY";
					break;
				case "goreality":
				    url = "https://dev12.example/goreality/single-post/2017/02/16/GO-REALITY-PRIVACY-POLICY";
					break;
				case "infinitylanestudio":
				    url = "https://dev13.example/infinitylanestudio/single-post/2017/02/16/INFINITY-LANE-STUDIO-PRIVACY-POLICY";
					break;
				case "innovategames":
				    url = "https://dev14.example/innovategames/single-post/2017/02/16/INNOVATE-GAMES-PRIVACY-POLICY";
					break;
				case "lifesimgames":
				    url = "https://dev15.example/lifesimgames/single-post/2017/02/16/LIFE-SIM-GAMES-PRIVACY-POLICY";
					break;
				case "mypocketgames":
				    url = "http://dev16.example/mypocketgames/single-post/2017/02/16/MY-POCKET-GAMES-PRIVACY-POLICY";
					break;
				case "pixelisland":
				    url = "https://dev17.example/pixelisland/single-post/2017/02/16/PIXEL-ISLAND-PRIVACY-POLICY";
					break;
				case "playunit":
				    url = "https://dev18.example/playunit/single-post/2017/02/16/PLAY-UNIT-PRIVACY-POLICY";
					break;
				case "playmechanics":
				    url = "http://dev19.example/playmechanics/single-post/2017/02/16/PLAY-MECHANICS-PRIVACY-POLICY";
					break;
				case "powergaming":
				    url = "https://dev20.example/powergaming/single-post/2017/02/16/POWER-GAMING-PRIVACY-POLICY";
					break;
				case "princessdiarygames":
				    url = "http://dev21.example/princessdiarygames/single-post/2017/03/23/PRINCESS-DIARY-GAMES-PRIVACY-POLICY";
					break;
				case "supersportteam":
				    url = "https://dev22.example/supersportteam/single-post/2017/02/16/SUPER-SPORT-TEAM-PRIVACY-POLICY";
					break;
				case "taigagames":
				    url = "https://dev23.example/taigagames/single-post/2017/02/16/TAIGA-GAMES-PRIVACY-POLICY";
					break;
				case "triggerteam":
				    url = "http://dev24.example/triggerteam/single-post/2017/02/16/TRIGGER-TEAM-PRIVACY-POLICY";
					break;
				case "virtual3dworlds":
				    url = "https://dev25.example/virtual3dworld/single-post/2017/02/16/VIRTUAL-3D-WORLD-PRIVACY-POLICY";
					break;
				case "vrhero":
				    url = "https://dev26.example/vrhero/single-post/2017/02/16/VR-HERO-PRIVACY-POLICY";
					break;
				case "wildanimalsclan":
				    url = "http://dev27.example/wildanimalsclan/single-post/2017/04/14/WILD-ANIMALS-CLAN-PRIVACY-POLICY";
					break;
				case "wildanimalslife":
				    url = "https://dev28.example/wildanimalslife/single-post/2017/02/16/WILD-ANIMALS-LIFE-PRIVACY-POLICY";
					break;
				case "wonderanimals":
				    url = "https://dev29.example/wonderanimals/single-post/2017/02/16/WONDER-ANIMALS-PRIVACY-POLICY";
					break;
				case "worldofcubes":
				    url = "https://dev30.example/worldofcubes/single-post/2017/02/16/WORLD-OF-CUBES-PRIVACY-POLICY";
					break;
			}
		}

		// Opens whichever value url ended with, the supplied one or the fallback, through the
		// platform's URL handler.
		Application.OpenURL(url);
	}
#endregion

#region buttonMoreGames
	public void OpenGameURL()
	{
		
		// Starts empty; in the more-games branch a company key with no case leaves it empty when
		// OpenURL is reached.
		string url = string.Empty;

		// With isMoreGames off, the button points at this app's own page, built from
		// Application.bundleIdentifier rather than looked up.
		if(!isMoreGames)
		{
			switch (companyName)
			{
				// One company key gets a link for a different app store; every other key,
				// including unknown ones, takes the default.
				case "amazinggames":
					url = "http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier;
					break;
				default:
					// The market scheme is resolved by the device's store app on Android, and
					// Application.bundleIdentifier supplies the package id, so the link follows
					// whichever build is running.
					url = "market://details?id=" + Application.bundleIdentifier;
					break;
			}
		}
		else
		{
			// Build index 0 gets the MM event name and every other scene the PW name, so taps are
			// split by scene; the event is sent before the page opens.
			if(SceneManager.GetActiveScene().buildIndex == 0)
				FlurryEvents.Instance.StringEvent("Tap More Games MM");
			else
				FlurryEvents.Instance.StringEvent("Tap More Games PW");
			// Developer pages per company key; unlike the own-app branch there is no default here,
			// and some keys present in the policy table have no case in this one.
			switch (companyName)
			{
				case "amazinggames":
					url = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011";
					break;
				case "mobilehero":
					url = "https://play.google.com/store/apps/developer?id=MobileHero";
					break;
				case "assassinrevenge":
					url = "https://play.google.com/store/apps/developer?id=Assassin%20Revenge";
					break;
				case "bigmadgames":
					url = "https://play.google.com/store/apps/developer?id=Big%20Mad%20Games";
					break;
				case "brosgames":
					url = "https://play.google.com/store/apps/developer?id=BrosGames";
					break;
				case "cartoonworldgames":
					url = "https://play.google.com/store/apps/developer?id=Cartoon+World+Games";
					break;
				case "clickbangplay":
					url = "https://play.google.com/store/apps/developer?id=ClickBangPlay";
					break;
				case "furygamesteam":
					url = "https://play.google.com/store/apps/developer?id=Fury+Games+Team";
					break;
				case "epicmobilestudio":
					url = "https://play.google.com/store/apps/developer?id=Epic%20mobile%20studio";
					break;
				case "gamesarcade":
					url = "https://play.google.com/store/apps/developer?id=GamesArcade";
					break;
				case "gamingfever":
					url = "https://play.google.com/store/apps/developer?id=Gaming+Fever";
					break;
				case "lanridor":
					url = "https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc";
					break;
				case "goreality":
					url = "https://play.google.com/store/apps/developer?id=Go%20Reality";
					break;
				case "infinitylanestudio":
					url = "https://play.google.com/store/apps/developer?id=Infinity+Lane+Studio";
					break;
				case "lifesimgames":
					url = "https://play.google.com/store/apps/developer?id=Life%20Sim%20Games";
					break;
				case "mypocketgames":
					url = "https://play.google.com/store/apps/developer?id=MyPocketGames";
					break;
				case "pixelisland":
					url = "https://play.google.com/store/apps/developer?id=Pixel%20Island";
					break;
				case "playunit":
					url = "https://play.google.com/store/apps/developer?id=PlayUnit";
					break;
				case "playmechanics":
					url = "https://play.google.com/store/apps/developer?id=PlayMechanics";
					break;
				case "powergaming":
					url = "https://play.google.com/store/apps/developer?id=Power+Gaming";
					break;
				case "princessdiarygames":
					url = "https://play.google.com/store/apps/developer?id=Princess+Diary+Games";
					break;
				case "supersportteam":
					url = "https://play.google.com/store/apps/dev?id=7778566107506675825";
					break;
				case "taigagames":
					url = "https://play.google.com/store/apps/developer?id=TaigaGames";
					break;
				case "triggerteam":
					url = "https://play.google.com/store/apps/developer?id=Trigger%20Team";
					break;
				case "virtual3dworlds":
					url = "https://play.google.com/store/apps/developer?id=Virtual+3D+Worlds";
					break;
				case "vrhero":
					url = "https://play.google.com/store/apps/developer?id=VR+Hero";
					break;
				case "wildanimalsclan":
					url = "https://play.google.com/store/apps/developer?id=Wild+Animals+Clan";
					break;
				case "wildanimalslife":
					url = "https://play.google.com/store/apps/developer?id=Wild%20Animals%20Life";
					break;
				case "wonderanimals":
					url = "https://play.google.com/store/apps/developer?id=WonderAnimals";
					break;
				case "worldofcubes":
					url = "https://play.google.com/store/apps/dev?id=8085854284522946035";
					break;
			}
		}
		// Both branches meet here, so in the more-games path the analytics event is already
		// recorded by the time the page opens.
		Application.OpenURL(url);
	}
#endregion
}
