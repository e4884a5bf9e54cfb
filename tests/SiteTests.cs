/*
 * Tests the running web site over HTTP on the local port the client is given. Get fetches a page,
 * insists on 200 OK and decodes it as UTF-8. PostWrite submits Write.aspx as a browser would,
 * first reading the page for its hidden state. Redirects are not followed, so the tests can check
 * the 302 status and its Location.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace DallaLia.Tests
{
    // The site as started by WebSite/start-site.sh.
    public class SiteTests
    {
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new System.Uri("http://127.0.0.1:8080/") };

        private string Get(string page)
        {
            HttpResponseMessage response = client.GetAsync(page).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
        }

        // Posts Write.aspx back with its hidden state, the fields and the button pressed.
        private HttpResponseMessage PostWrite(string button, string buttonText, string subject)
        {
            // The pattern picks inputs whose name starts with two underscores, such as the ASP.NET
            // __VIEWSTATE, and only where name, id and value appear in that order. Posting them
            // back makes the request a postback of this page.
            var form = Regex.Matches(Get("Write.aspx"), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(match => match.Groups[1].Value, match => match.Groups[2].Value);
            form["subject"] = subject;
            form["writer"] = "홍길동";
            form["email"] = "hong@example.com";
            form["password"] = "1234";
            form["content"] = "본문입니다";
            // The pressed button is sent as its name with its caption as the value, which is how
            // the page tells which button was used.
            form[button] = buttonText;
            return client.PostAsync("Write.aspx", new FormUrlEncodedContent(form)).Result;
        }

        [Fact]
        public void defaultPage_showsItsForm()
        {
            Assert.Contains("id=\"form1\"", Get("Default.aspx"));
        }

        [Fact]
        public void writePage_postsToTheListAndCancelsToTheStart()
        {
            string subject = BoardFrameworkTests.NewKey("웹 글쓰기");
            HttpResponseMessage written = PostWrite("writeAgree", "글쓰기", subject);
            Assert.Equal(HttpStatusCode.Found, written.StatusCode);
            Assert.Equal("/List.aspx", written.Headers.Location.OriginalString);
            Assert.Contains(subject + " - 홍길동", Get("List.aspx"));

            // Cancel must redirect even with an empty subject.
            HttpResponseMessage cancelled = PostWrite("cancel", "취소", "");
            Assert.Equal(HttpStatusCode.Found, cancelled.StatusCode);
            Assert.Equal("/Default.aspx", cancelled.Headers.Location.OriginalString);
        }
    }
}
