/*
 * Starts a Python script on a free local port and points the default web proxy at it, so the
 * license requests reach the script. It then checks that both license calls are refused with the
 * wrong ID/password message, not the no-response message. The proxy and the process are restored
 * and stopped in finally whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using XmlSettings;
using Xunit;

namespace AutoClick.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void TheLicenceServerStandInRefusesBothChecks()
        {
            // Port 0 lets the system pick a free port. The listener is stopped again so the script
            // can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "license_server.py");
            // Needs python3 on the PATH and the script in the test output folder.
            Process server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
            IWebProxy oldProxy = WebRequest.DefaultWebProxy;
            try
            {
                // Up to 100 tries 100 ms apart, about 10 seconds, until the script accepts
                // connections.
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                // Requests that use the default proxy go to the local script, whatever host they
                // name.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                XML_Control settings = new XML_Control("AutoClick.xml");
                // Attach resets the static log, so only this test's messages are collected.
                StringBuilder log = TestLog.Attach(settings);

                Assert.False(settings.LicenseCheck());
                Assert.Contains("IDまたはPasswordが違います", log.ToString());
                // In this refused case the numbered check returns -1.
                Assert.Equal(-1, settings.LicenseCheck_Number());
                // This shows the server did answer, so the refusal came from its reply.
                Assert.DoesNotContain("認証サーバーの応答がありませんでした", log.ToString());
            }
            finally
            {
                WebRequest.DefaultWebProxy = oldProxy;
                server.Kill();
            }
        }
    }
}
