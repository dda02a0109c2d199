// Stand-in for the Twitter kit (a sign-in and posting service), not the kit itself: there is no
// service here. Signing in makes a session for this machine's user; a tweet is kept in the Tweet
// component's sent list for the host to read.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fabric.Twitter
{
    public class TwitterSession
    {
        public readonly string userName;

        public TwitterSession(string userName)
        {
            this.userName = userName;
        }
    }

    public static class Twitter
    {
        /// <summary>Null until a user signs in.</summary>
        public static TwitterSession Session { get; internal set; }

        public static void LogOut()
        {
            Session = null;
        }
    }

    public class TwitterLogin : MonoBehaviour
    {
        public void StartLogin()
        {
            Twitter.Session = new TwitterSession(Environment.UserName);
        }
    }

    public class Tweet : MonoBehaviour
    {
        public readonly List<string> sent = new List<string>();

        public bool IsTwitterSessionLogged()
        {
            return Twitter.Session != null;
        }

        public void SendTweet(string text, Action<string, bool> callback)
        {
            if (Twitter.Session == null)
            {
                callback("Not signed in", false);
                return;
            }
            sent.Add(text);
            callback("Posted as " + Twitter.Session.userName, true);
        }
    }
}
