/*
 * Offers two blocking probes of whether address can be reached over HTTP, and any exception in
 * either, such as a timeout or a failed name lookup, yields false. mySign calls HasConnection from
 * a coroutine, which runs on the main thread, so a slow probe stalls that frame.
 */
using UnityEngine;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class myCheckConnection : MonoBehaviour {
    
    /// <summary>The address both checks open.</summary>
    public static string address = "http://www.google.com";
	public myCheckConnection () {
		
	}

    public static bool CheckConnection() {
        try {
            var request = (HttpWebRequest)WebRequest.Create(address);
            // Timeout is five seconds, given in milliseconds; CheckConnection also returns false
            // for any status other than 200.
            request.Timeout = 5000;
            request.Credentials = CredentialCache.DefaultNetworkCredentials;
            var response = (HttpWebResponse)request.GetResponse();
            if (response.StatusCode == HttpStatusCode.OK) {
                return true;
            }
			return false;
        } catch {
            return false;
        }
    }

    public static bool HasConnection() {
        try {
            using (var client = new WebClient()) {
                using (var stream = client.OpenRead(address)) {
                    return true;
                }
            }
        } catch {
            return false;
        }
    }
}
