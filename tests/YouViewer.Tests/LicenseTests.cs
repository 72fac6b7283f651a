using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using App;
using Xunit;

namespace YouViewer.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void TimeoutWebClientGivesUpOnAServerThatNeverAnswers()
        {
            // Port 0 lets the system pick a free loopback port, so parallel runs don't collide.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The connection is accepted but nothing is ever written back, so the client
                // connects and then waits for a reply that never comes.
                listener.BeginAcceptTcpClient(result => { }, null);
                string url = "http://" + listener.LocalEndpoint + "/";
                WebException failure = Assert.Throws<WebException>(() => new TimeoutWebClient(300).DownloadString(url));
                // The status must be Timeout rather than ConnectFailure, which proves the 300 ms
                // limit ended the wait.
                Assert.Equal(WebExceptionStatus.Timeout, failure.Status);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void LicenseInfoKeepsItsDataThroughBinaryFormatter()
        {
            LicenseInfo license = new LicenseInfo
            {
                UserName = "user@example.com",
                LicenseKey = "KEY",
                HardwareId = "HW",
                ActivationKey = "ACT",
                LicenseExpirationDate = new DateTime(2030, 1, 2),
                DaysFree = 30,
                CompanyName = "Company"
            };
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, license);
            // Rewind the stream, or Deserialize would start reading at the end.
            stream.Position = 0;
            LicenseInfo copy = (LicenseInfo)new BinaryFormatter().Deserialize(stream);
            // Comparing the seven values as arrays checks every field in one assertion.
            Assert.Equal(
                new object[] { license.UserName, license.LicenseKey, license.HardwareId, license.ActivationKey, license.LicenseExpirationDate, license.DaysFree, license.CompanyName },
                new object[] { copy.UserName, copy.LicenseKey, copy.HardwareId, copy.ActivationKey, copy.LicenseExpirationDate, copy.DaysFree, copy.CompanyName });
        }
    }
}
