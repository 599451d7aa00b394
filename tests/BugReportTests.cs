/*
 * Checks the bug-report dialog end to end. A loopback TcpListener stands in for the logging server
 * that the app reaches through http_proxy. The app is then driven through four sends, and
 * assertions run on the one captured request and on the run's echoed output. Receive is started on
 * a background task before the app runs, because it blocks on accept and closes the listener after
 * the first connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace teacher.Tests
{
    public class BugReportTests
    {
        // Stands in for the logger behind http_proxy: takes one request, stops listening, answers
        // "OK" and returns what came.
        static string Receive(TcpListener listener)
        {
            using (var client = listener.AcceptTcpClient())
            {
                listener.Stop();
                var stream = client.GetStream();
                var head = new StringBuilder();
                int b;
                while (!head.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
                    head.Append((char)b);
                var body = new byte[int.Parse(Regex.Match(head.ToString(), @"Content-Length: (\d+)", RegexOptions.IgnoreCase).Groups[1].Value)];
                stream.ReadExactly(body);
                var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
                stream.Write(answer, 0, answer.Length);
                return head + Encoding.UTF8.GetString(body);
            }
        }

        [Fact]
        public async Task AReportReachesTheLoggerWithItsQuestionAndAFailedOneIsTold()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the proxy setting.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => Receive(listener));
            using (var app = new App())
            {
                app.environment["http_proxy"] = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                // An empty description, or one that is all stripped characters, closes unsent; the
                // listener takes the first report sent and is gone for the second.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам", "tap Работа с картой",
                    "tap Сообщить об ошибке", "tap Send", "tap Сообщить об ошибке", "type 2 &%;", "tap Send",
                    "tap Сообщить об ошибке", "type 2 Опечатка", "tap Send",
                    "tap Сообщить об ошибке", "type 2 Опечатка", "tap Send");
                // Stopping here also ends a pending accept if no report ever arrived, so awaiting
                // received fails instead of hanging.
                listener.Stop();
                string request = await received;
                Assert.StartsWith("GET http://logger.example/appLogger.php", request);
                Assert.Contains("&Id=geo-7&", request);
                Assert.Contains("&Course=На карте масштаба 1:100 000 отрезку длиной 1 см на местности соответствует…&", request);
                Assert.EndsWith("&msg=Опечатка", request);

                // Splitting on the echoed step gives five pieces: the text before the first send
                // and the text after each of the four. Pieces 1 to 3 follow the first three sends,
                // and each must land back on the question.
                foreach (var sent in output.Split("> tap Send\n", StringSplitOptions.None)[1..4])
                    Assert.StartsWith("page: CarouselPage", sent);
                // Only the last report, with no listener, fails.
                Assert.Single(Regex.Matches(output, "There was a problem sending your message."));
                Assert.Contains("There was a problem sending your message.", App.After(output, "tap Send"));
            }
        }
    }
}
