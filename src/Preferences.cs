/*
 * Holds the saved settings in a lazily created singleton backed by PlayerPrefs. The constructor
 * loads every value, using defaults for missing keys. Each property setter writes all values back
 * and flushes, so every change is stored at once. Reset wipes every PlayerPrefs key, not only
 * these, and then reloads the defaults.
 */
using UnityEngine;

public class Preferences
{
	static Preferences _instance;
	
	int _score;
	int _rateUs;
	/// <summary>
	/// These initial values match the fallbacks in Load, which overwrites them in the constructor.
	/// </summary>
	int _level = 1;
	int _levelUnlock = 1;
	float _engine = 60;
	float _steering= 20;
	float _brake = 40;
	float _fuel = 90;
	int _control = 1;
	
	private Preferences()
	{
		Load ();
	}
	
	public static Preferences Instance
	{
		get
		{
			if(_instance == null)
				_instance = new Preferences();
			
			return _instance;
		}
	}
	
	void Load()
	{
		_level = PlayerPrefs.GetInt("level", 1);
		_levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
		_score = PlayerPrefs.GetInt("score",0);
		_rateUs = PlayerPrefs.GetInt("rateUs",0);
		_engine = PlayerPrefs.GetFloat("engine",60);
		_steering = PlayerPrefs.GetFloat("steering",20);
		_brake = PlayerPrefs.GetFloat("brake",40);
		_fuel = PlayerPrefs.GetFloat("fuel",90);
		_control = PlayerPrefs.GetInt("control",1);
	}
	
	/// <summary>
	/// Writes all nine keys and flushes on every setter call. So CanvasMenu's RateUs++ costs one
	/// full save.
	/// </summary>
	void Save()
	{
		PlayerPrefs.SetInt("level", _level);
		PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt("score",_score);
		PlayerPrefs.SetInt("rateUs",_rateUs);
		PlayerPrefs.SetFloat("engine",_engine);
		PlayerPrefs.SetFloat("steering",_steering);
		PlayerPrefs.SetFloat("brake",_brake);
		PlayerPrefs.SetFloat("fuel",_fuel);
		PlayerPrefs.SetInt("control",_control);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// DeleteAll removes every PlayerPrefs key for the app, including keys that this class does not
	/// manage.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}
	public int LevelUnlock
	{
		get { return _levelUnlock; }
		set {
			_levelUnlock = value;
			Save();
		}
	}
	public int Level{
		get { return _level; }
		set {
			_level = value;
			Save();
		}
	}
	public int Score
	{
		get{ return _score; }
		set {
			_score = value;
			Save();
		}
	}
	
	public int RateUs
	{
		get{ return _rateUs; }
		set {
			_rateUs = value;
			Save();
		}
	}
	public float Engine
	{
		get{ return _engine; }
		set {
			_engine = value;
			Save();
		}
	}
	
	public float Steering
	{
		get{ return _steering; }
		set {
			_steering = value;
			Save();
		}
	}
	
	public float Brake
	{
		get{ return _brake; }
		set {
			_brake = value;
			Save();
		}
	}
	
	public float Fuel
	{
		get{ return _fuel; }
		set {
			_fuel = value;
			Save();
		}
	}
	
	public int Control
	{
		get{ return _control; }
		set {
			_control = value;
			Save();
		}
	}
}
