/*
 * Plays a full-screen movie, then invokes an optional finish callback. The static Play creates one
 * host object on first use and reuses it afterwards. Each call replaces the pending callback and
 * the enumerator, and Update steps that enumerator by hand once per frame instead of running it
 * through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class fcMoviePlayer : MonoBehaviour
{
	//.........................................................................................................
	// variable, const
	//......................................................................................................... 
	Callback					_finish_call;
	IEnumerator					_play_enumerator;
	//.........................................................................................................
	static fcMoviePlayer		_movie_player_instance = null;
	
	public static void Play( string movie_name, Callback finish_call = null )
	{
		if( _movie_player_instance == null )
		{
			GameObject game_object = new GameObject( "fcMoviePlayer" );
			_movie_player_instance = game_object.AddComponent<fcMoviePlayer>();
		}
		
		_movie_player_instance._Play( movie_name, finish_call );
	}
	void _Play( string movie_name, Callback finish_call )
	{
		_finish_call = finish_call;
		// The enumerator is not started here, so the movie call itself runs on the next Update.
		_play_enumerator = _PlayCoroutine( movie_name );
	}
	
	//.........................................................................................................
	IEnumerator _PlayCoroutine( string movie_name )
	{
		// Any extension is swapped, so "intro.mov" becomes "intro.mp4".
		movie_name = Path.GetFileNameWithoutExtension( movie_name ) + ".mp4"; // 이회사는 wp8 문서에 확장자명을 붙여야한다고 적어놓지않았다.

		Handheld.PlayFullScreenMovie( movie_name, Color.black, FullScreenMovieControlMode.CancelOnInput );
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
	}

	void Update()
	{
		if( _play_enumerator != null )
		{
			// Once the enumerator is exhausted, MoveNext keeps returning false on every frame;
			// clearing the callback below makes it fire only once.
			if( _play_enumerator.MoveNext() == false )
			{
				if( _finish_call != null )
				{
					_finish_call();
					_finish_call = null;
				}
			}
		}
	}
	//.........................................................................................................
}
