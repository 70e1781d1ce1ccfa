/*
 * Emulates a browser for ASP.NET Web Forms pages. Every response is stored as the current page:
 * its HTML, final URL, raw bytes and download file name. Each postback rebuilds the form fields
 * from that stored HTML, so a Get or an earlier post must have loaded the page whose form is being
 * sent. The handler's CookieContainer carries the login session between requests. HttpClient
 * follows redirects, so Url is the final address. All calls block on .Result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace TestOnline.Tests
{
    /// <summary>
    /// Trình duyệt nhỏ cho các bài kiểm tra trang: giữ cookie, theo chuyển hướng và gửi lại form của
    /// trang vừa mở cùng các trường ẩn (__VIEWSTATE, __EVENTVALIDATION ...), như trình duyệt thật.
    /// </summary>
    public class TrinhDuyet
    {
        public const string DiaChi = "http://127.0.0.1:8080";
        /// <summary>
        /// Each instance has its own cookie container, so separate instances keep separate
        /// sessions.
        /// </summary>
        private readonly HttpClient _http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        public string Html { get; private set; } = "";
        public string Url { get; private set; } = "";
        public byte[] NoiDung { get; private set; }
        public string TenFileTaiVe { get; private set; }

        public string Get(string path)
        {
            return Doc(_http.GetAsync(DiaChi + path).Result);
        }

        /// <summary>Gửi lại form như __doPostBack(eventTarget, eventArgument) của trang.</summary>
        public string PostBack(string eventTarget, string eventArgument = "", IDictionary<string, string> fields = null)
        {
            // Set after the page's hidden fields are read, so these values replace whatever the
            // page held.
            var form = TruongCuaForm();
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = eventArgument;
            return Gui(form, fields, null, null, null);
        }

        /// <summary>Bấm nút có name là buttonName; fileField/fileName/fileBytes gửi kèm một file.</summary>
        public string Submit(string buttonName, IDictionary<string, string> fields = null, string fileField = null, string fileName = null, byte[] fileBytes = null)
        {
            var form = TruongCuaForm();
            // Adds the clicked button's name and value, as a browser does; if no input with that
            // name is found, the value is empty.
            form[buttonName] = GiaTri(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(buttonName) + "\"[^>]*>").Value);
            return Gui(form, fields, fileField, fileName, fileBytes);
        }

        private string Gui(Dictionary<string, string> form, IDictionary<string, string> fields, string fileField, string fileName, byte[] fileBytes)
        {
            // Caller fields are applied last and override values read from the page.
            if (fields != null) foreach (var f in fields) form[f.Key] = f.Value;
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // The form action is resolved against the current page URL; an empty action resolves
            // to that URL itself.
            var url = new System.Uri(new System.Uri(Url), action);
            HttpContent noiDung;
            if (fileField == null)
            {
                noiDung = new FormUrlEncodedContent(form);
            }
            else
            {
                var multi = new MultipartFormDataContent();
                foreach (var f in form) multi.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
                // A null byte array becomes an empty file part, and a null file name becomes
                // empty.
                multi.Add(new ByteArrayContent(fileBytes ?? new byte[0]), fileField, fileName ?? "");
                noiDung = multi;
            }
            return Doc(_http.PostAsync(url, noiDung).Result);
        }

        private string Doc(HttpResponseMessage res)
        {
            // RequestUri reflects the last request after any redirects.
            Url = res.RequestMessage.RequestUri.ToString();
            NoiDung = res.Content.ReadAsByteArrayAsync().Result;
            var cd = res.Content.Headers.ContentDisposition;
            TenFileTaiVe = cd == null ? null : cd.FileName;
            // Downloads are decoded too, so after a download Html holds the file content, and the
            // next Submit or PostBack parses that content instead of a form.
            Html = Encoding.UTF8.GetString(NoiDung);
            return Html;
        }

        private static string GiaTri(string the)
        {
            // Returns "" when the tag has no value attribute.
            return WebUtility.HtmlDecode(Regex.Match(the, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>Các trường form mà trình duyệt gửi: input ẩn/văn bản, hộp chọn đã chọn, dropdown.</summary>
        private Dictionary<string, string> TruongCuaForm()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
            {
                string ten = WebUtility.HtmlDecode(Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value);
                string kieu = Regex.Match(m.Value, "type=\"([^\"]*)\"").Groups[1].Value.ToLower();
                // Submit, image and file inputs are left out, so only the button passed to Submit
                // is sent. The disabled test is a substring match anywhere in the tag.
                if (ten == "" || m.Value.Contains("disabled") || kieu == "submit" || kieu == "image" || kieu == "file") continue;
                if ((kieu == "checkbox" || kieu == "radio") && !m.Value.Contains("checked")) continue;
                // A checked checkbox without a value attribute sends "on", as browsers do.
                form[ten] = kieu == "checkbox" && !m.Value.Contains("value=") ? "on" : GiaTri(m.Value);
            }
            // Singleline lets an option list span lines, and the lazy match stops at the first
            // closing select tag.
            foreach (Match m in Regex.Matches(Html, "<select([^>]*)name=\"([^\"]*)\"([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                if ((m.Groups[1].Value + m.Groups[3].Value).Contains("disabled")) continue;
                var chon = Regex.Matches(m.Groups[4].Value, "<option[^>]*>").Cast<Match>().Select(o => o.Value).ToList();
                // Uses the selected option, or else the first one; a select with no options adds
                // no field.
                string the = chon.FirstOrDefault(o => o.Contains("selected")) ?? chon.FirstOrDefault();
                if (the != null) form[WebUtility.HtmlDecode(m.Groups[2].Value)] = GiaTri(the);
            }
            return form;
        }
    }
}
