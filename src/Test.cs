/*
 * Sends test requests to a fixed endpoint. OnClickSetting builds a payment-style JSON record from
 * the device id and fixed fields, wraps it under "data" and posts it through SendData, which logs
 * either the error or the response. Post and POST are separate helpers that send a raw UTF-8 JSON
 * body, the second through WWW with a JSON content-type header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class Test : MonoBehaviour
{

    /// <summary>
    /// Every request method in this class posts to this one endpoint.
    /// </summary>
    string url = "https://game.pelravo.example:3002/testPayment";
    string udata = string.Empty;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClickSetting()
    {
        JSONObject json = new JSONObject();
        JSONObject data = new JSONObject();
        // The device's unique identifier marks which device sent the request; the remaining fields
        // are fixed values.
        json.AddField("macId", SystemInfo.deviceUniqueIdentifier);
        json.AddField("det", "Android");
        json.AddField("PackageName", "com.pelravo.pool");
        json.AddField("GameName", "8_Ball_Pool_Offline");
        json.AddField("OrderId", "1234");
        json.AddField("PlanId", "1");
        json.AddField("StoreType", "chips_store");
        json.AddField("Price", "0.99$");
        json.AddField("\\PurData\\", "50");
        json.AddField("Signature", string.Empty);
        Debug.Log("data>" + json);
        Debug.Log("str>" + json);
        // The record is nested under a "data" key before it is sent.
        data.AddField("data", json);

        StartCoroutine(SendData(data));
    }

    internal IEnumerator SendData(JSONObject formData)
    {
        var request = UnityWebRequest.Post(url, formData);
        Debug.Log ("res>>:"+ request.downloadHandler.data);
        yield return request.Send();

        // On failure only the error is logged; on success the response is logged as text and as
        // raw bytes.
        if (request.isError)
        {
            Debug.Log(request.error);
        }
        else
        {
            Debug.Log(request.downloadHandler.text);

            // Or retrieve results as binary data
            byte[] results = request.downloadHandler.data;

            Debug.Log("Res>>>>>>>>>>>>>>>>>>>>" + results);
        }
    }

    IEnumerator Post(string url, string bodyJsonString)
    {
        // Builds the request by hand with a raw upload of the UTF-8 bytes, then logs only the
        // status code.
        var request = new UnityWebRequest(url, "POST");
        byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(bodyJsonString);
        request.uploadHandler = new UploadHandlerRaw(bodyRaw);

        yield return request.Send();

        Debug.Log("Status Code: " + request.responseCode);
    }


    // The POST function.
    public WWW POST(string jsonStr)
    {
        WWW localWWW;

        var headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");  

        byte[] data = System.Text.Encoding.UTF8.GetBytes(jsonStr);  

        localWWW = new WWW(url, data, headers);

        StartCoroutine(WaitForRequest(localWWW));

        return localWWW;
    }

    // Wait until the coroutine is done and get a response from the server.
    private IEnumerator WaitForRequest(WWW data)
    {
        yield return data; // Wait until the coroutine is finished.

        if (data.error != null)
        {
            Debug.Log("There was an error sending request: " + data.error);
        }
        else
        {
            Debug.Log("WWW Request: " + data.text);
        }
    }
}
