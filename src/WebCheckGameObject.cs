/*
 * Keeps one persistent object that records the host of the page the game runs in and, on
 * preloader, more-games and logo clicks, opens a hardcoded URL that carries that host and GameName
 * as query parameters. Each frame it collects objects tagged MoreGames and Y8Scale again. If the
 * page URL contains any entry in DomainsToIgnore, it sends no_active to the more-games objects and
 * turns off the click handlers.
 */
using UnityEngine;
using System;

public class WebCheckGameObject : MonoBehaviour
{
	// Domains to ignore
	public string[] DomainsToIgnore = new string[]{ "id.net","dollmania.com","y8.com","pog.com","gamepost.com","unitygamehub.com"};
	
	// Domain we are working from
	public string DomainName;
	/// <summary>
	/// When false, ResolvePageAddress returns at once and DomainName keeps whatever value it was
	/// given before.
	/// </summary>
	public bool CheckSiteURL;
	
	// current game name
	public string GameName;
	
	// UI
	public GameObject[] MoreGames;
	public GameObject[] Scale;
	
	/// <summary>
	/// CheckDomains only ever sets this to false, so once a listed domain matches, clicks stay off
	/// for the life of the object.
	/// </summary>
	bool CanClick = true;
	
	// Use this for initialization
	public void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		
		if (GameObject.FindGameObjectsWithTag("tag_web_check").Length > 1)
		{
			// prevent duplicate objects of this type if coming back to start menu
			Destroy (gameObject);
		}
		else
		{
			ResolvePageAddress ();
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		MoreGames = GameObject.FindGameObjectsWithTag ("MoreGames");
		Scale = GameObject.FindGameObjectsWithTag ("Y8Scale");
		
		// make y8 branding dissapear if we are on a "valid" Domain
		CheckDomains ();
	}
	
	/// <summary>
	/// Matching is a plain substring test on the whole URL, so an entry also matches subdomains,
	/// paths or query text that contain it.
	/// </summary>
	public void CheckDomains()
	{
		
		foreach (string ignoreDomain in DomainsToIgnore)
		{
		
			if (Application.absoluteURL.Contains (ignoreDomain))
			{
				DisableAllMoreGamesButtons();
			}
		}
		
		
		foreach (string ignoreDomain in DomainsToIgnore)
		{
			
			if (Application.absoluteURL.Contains (ignoreDomain))
			{
				CanClick = false;
			}
		}
	}
	
	public void ResolvePageAddress()
	{
		if (!CheckSiteURL)
			return;
		
		string currentURl = Application.absoluteURL;
		
		// Application.absoluteURL must be an absolute URI here, otherwise the Uri constructor
		// throws.
		Uri myUri =	new Uri(currentURl);
		
		string result = myUri.Host;
		
		SetPageAddress (result);
	}
	
	public void SetPageAddress(string address)
	{
		DomainName = address;
	}
	
	public void ClickedPreLoader()
	{
		if (!CanClick)
			return;
		
		// DomainName and GameName are concatenated without escaping, so characters such as & in
		// them alter the query string.
		Application.OpenURL ("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_prelogo&utm_campaign=" + GameName);
	}
	
	public void ClickedMoreGames()
	{
		if (!CanClick)
			return;
		
		Application.OpenURL ("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_moregames&utm_campaign=" + GameName);		
	}
	
	public void ClickedLogo()
	{
		if (!CanClick)
			return;
		
		Application.OpenURL ("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_menulogo&utm_campaign=" + GameName);	
	}
	
	public void IdnetLink()
	{
		Application.OpenURL ("http://www.id.net");
	}
	
	public void DisableAllMoreGamesButtons()
	{
		foreach(GameObject mbutton in MoreGames)
		{		
			mbutton.SendMessage("no_active");
		}
		foreach(GameObject y8scale in Scale)
		{
		}
	}

}
