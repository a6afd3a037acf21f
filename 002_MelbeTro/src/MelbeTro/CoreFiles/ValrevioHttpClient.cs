/*
 * HTTP client for the helper server. It posts the machine's MAC address, and for message queries
 * also the configured language, as form-encoded data to paths relative to the base address.
 * QuerryNewMsgList starts the request without blocking. Its continuation passes the response body,
 * or "" on failure, to TheApp.TheMsgPage.MergeHttpMsglist if that page exists. RegistorMacUser
 * fires a registration post and only logs the result. Failures caught inside the async methods are
 * written to the console and not rethrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks; 
using System.Collections.Generic;

namespace MelbeTro.CoreFiles
{
    class ValrevioHttpClient
    {
        private System.Net.Http.HttpClient client = null;
        private string hostUrl = "http://203.0.113.10:8080/PChelper/"; //测试地址
        public ValrevioHttpClient()
        {
            // A single HttpClient is reused for every request, and relative paths such as
            // "message/findMessageList" are appended after the base address, which ends in a
            // slash.
            client = new System.Net.Http.HttpClient();
            client.BaseAddress = new Uri(hostUrl);
            // Requests that take longer than 5 seconds are cancelled and land in the catch blocks
            // below.
            client.Timeout = new TimeSpan(0, 0, 5);
        }

        ~ValrevioHttpClient()
        {
        }

        private async void DownloadPageAsync()
        {
            
            using (HttpResponseMessage response = await client.GetAsync(hostUrl))
            using (HttpContent content = response.Content)
            {
                // ... Read the string.
                string result = await content.ReadAsStringAsync();

                if (result != null &&
                    result.Length >= 50)
                {
                }
            }
        }

        public void QuerryNewMsgList()
        {
            Task<string> t = QuerryNewMsgListAsync();
            // The continuation runs only after the task completes, so reading t.Result does not
            // block; it may run on a thread-pool thread rather than the UI thread.
            t.ContinueWith(
                (continueTask) =>
                {
                    String strResponse = t.Result;
                    if(TheApp.TheMsgPage != null)
                    {
                        TheApp.TheMsgPage.MergeHttpMsglist(strResponse);
                    }
                }
                );
        }

        private async Task<string> QuerryNewMsgListAsync()
        {
            var PostContent = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "macip", CommonFun.GetMacAddr() }
              , { "language", TheApp.TheConfig.SettingData.Language.ToString() }
            });

            try
            {
                string MsgListUrl = "message/findMessageList";
                using (HttpResponseMessage response = await client.PostAsync(MsgListUrl, PostContent))
                {
                    // A non-success status throws here, is caught below, and makes the method
                    // return "" instead of the body.
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            // Reached only after an exception, so callers get an empty string rather than null.
            return "";
        }

        public void RegistorMacUser()
        {
            // Fire-and-forget: the async void method returns at its first await, and the caller
            // never learns the outcome.
            RegistorMacUserAsync();
        }

        private async void RegistorMacUserAsync()
        {
            var PostContent = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "macip", CommonFun.GetMacAddr() }
            });

            try
            {
                string RegistorUrl = "user/insertPCuser";
                using (HttpResponseMessage response = await client.PostAsync(RegistorUrl, PostContent))
                {
                    response.EnsureSuccessStatusCode();
                    String result = await response.Content.ReadAsStringAsync();
                    
                    // Responses of zero or one character are not logged.
                    if (result.Length > 1)
                        Console.WriteLine("Rigister Res:" + result);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
