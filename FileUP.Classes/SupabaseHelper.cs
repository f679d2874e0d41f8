/*
 * Keeps one cached access token for the whole process and refreshes it through the auth endpoint
 * when it is missing or close to expiry. A one-slot semaphore serializes the callers, so only one
 * refresh runs at a time and the static fields are never written concurrently. The first refresh
 * reads its refresh token from config.json in the roaming application-data folder.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileUP.Classes
{
    public static class SupabaseHelper
    {
        private const string urlAuth = "https://auth.pelvilio.example/auth/v1/token?grant_type=refresh_token";
        private const string apiKey = "SUPABASE_ANON_KEY_PLACEHOLDER";
        /// <summary>
        /// Only one holder at a time, so the lines between WaitAsync and Release run one caller at
        /// a time.
        /// </summary>
        private static readonly SemaphoreSlim trava = new SemaphoreSlim(1, 1);
        private static string accessToken;
        private static string refreshToken;
        private static DateTime expiraEm;

        // Token de acesso válido do usuário do config.json; renovado pelo refresh token quando expira
        public static async Task<string> GetAuthenticatedTokenAsync()
        {
            await trava.WaitAsync();
            try
            {
                // A cached token is reused until expiraEm, which is set 60 seconds before the real
                // expiry.
                if (accessToken != null && DateTime.UtcNow < expiraEm)
                    return accessToken;

                // config.json is read only while no refresh token is held. After that, the value
                // rotated in from each reply is used.
                if (refreshToken == null)
                {
                    // The path is joined with a backslash, which matches Windows path rules.
                    string config = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Infordoc Gestão Documental\config.json";
                    refreshToken = JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(config)).usuario?.Token;
                }

                HttpClient client = new HttpClient();
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, urlAuth);
                request.Headers.Add("apikey", apiKey);
                request.Content = new StringContent(JsonConvert.SerializeObject(new { refresh_token = refreshToken }), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);
                // A non-2xx reply throws HttpRequestException. The finally block still releases
                // the lock, and the cached fields keep their old values.
                response.EnsureSuccessStatusCode();
                JObject sessao = JObject.Parse(await response.Content.ReadAsStringAsync());
                accessToken = (string)sessao["access_token"];
                // If the reply omits refresh_token, the previous one is kept.
                refreshToken = (string)sessao["refresh_token"] ?? refreshToken;
                // With expires_in 3600, the token is reused for 3540 seconds. A value under 60
                // puts expiraEm in the past, so every call refreshes.
                expiraEm = DateTime.UtcNow.AddSeconds((int)sessao["expires_in"] - 60);
                return accessToken;
            }
            finally
            {
                trava.Release();
            }
        }
    }
}
