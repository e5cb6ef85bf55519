// Stand-in for the ad and analytics SDK (a service, not rebuilt here): it shows and logs nothing,
// and prints a line of what it would show or log.
using System;

public class GSSdk
{
	const string MoreFunPage = "market://search?q=pub:Publisher";
	const string RateUsPage = "market://details?id=com.example.game";
	static GSSdk instance;

	public static GSSdk Instance
	{
		get
		{
			if (instance == null)
				instance = new GSSdk();
			return instance;
		}
	}

	public void ShowBanner()
	{
		Console.WriteLine("Ad: banner shown");
	}

	public void HideBanner()
	{
		Console.WriteLine("Ad: banner hidden");
	}

	public void ShowSequence(int place)
	{
		Console.WriteLine("Ad: sequence " + place + " shown");
	}

	public void LogScreen(string screen)
	{
		Console.WriteLine("Analytics: screen " + screen);
	}

	public string MoreFunURL()
	{
		return MoreFunPage;
	}

	public string RateUsURL()
	{
		return RateUsPage;
	}
}
