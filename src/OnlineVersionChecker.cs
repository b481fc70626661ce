/*
 * Fetches a server version number as JSON from the configured URL and caches it after the first
 * successful read. The constructor starts a fetch with no callback. GetOnlineVersion answers from
 * the cache once it is filled and otherwise fetches again. HasLatestVersion reports whether the
 * server number is at most the application's configured online version. Requests run as a
 * coroutine on the GameManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using BestHTTP.JSON;

public class OnlineVersionChecker
{
    private const string FILE_PATH = "https://gamedata.example/";
    public const string FILE_NAME = "OnlineVersion.json";
    private const string VERSION_KEY = "OnlineVersion";

    private bool m_dataAcquired = false;

    private int m_serverVersion = -1;
    
    public OnlineVersionChecker()
    {
        FetchJSONData(null);        
    }

    public void HasLatestVersion(Action<bool, bool> callback)
    {
        GetOnlineVersion((bool success, int version) => 
        { 
            HasLatestVersionCallback(success, version, callback); 
        });
    }

    private void HasLatestVersionCallback(bool success, int version, Action<bool, bool> callback)
    {       
        // Example: with app version 5, server version 5 gives (true, true), server version 6 gives
        // (true, false), and a failed fetch gives (false, false).
        callback(success, success ? version <= MonoSingleton<ApplicationManager>.Instance.Configuration.OnlineApplicationVersion : false);
    }

    public void GetOnlineVersion(Action<bool, int> callback)
    {
        if (m_dataAcquired)
        {
            callback(true, m_serverVersion);
            return; 
        }
        FetchJSONData(callback);        
    }
     
    private void FetchJSONData(Action<bool, int> callback)
    {
        MonoSingleton<GameManager>.Instance.StartCoroutine(FetchJSONDataCoroutine(callback));
    }

    private IEnumerator FetchJSONDataCoroutine(Action<bool, int> callback)
    {
        WWW www = new WWW(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLOnlineVersion);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            m_dataAcquired = false;
        }
        else
        {
            bool goodJson = false;
            Dictionary<string, object> dictionary = Json.Decode(www.text, ref goodJson) as Dictionary<string, object>;

            if (goodJson)
            {
                DecriptJson(dictionary);
            }
        }

        // The callback may be null, as it is for the constructor's fetch; -1 is passed when no
        // version has been read.
        callback?.Invoke(m_dataAcquired, m_dataAcquired ? m_serverVersion : -1);
    }

    private void DecriptJson(Dictionary<string, object> aData)
    {
        if (aData.ContainsKey(VERSION_KEY))
        {
            m_serverVersion = int.Parse(aData[VERSION_KEY].ToString());
            m_dataAcquired = true;
        }
    }
}
