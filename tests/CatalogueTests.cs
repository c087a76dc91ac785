/*
 * Tests the catalogue code. A local HTTP listener serves one catalogue CSV, so the update check
 * and the download can be traced against its Last-Modified time. Other tests read rows from a file
 * and match them against bolt and nut objects. CatalogueServer writes its address into
 * Settings.Default, so it must be created before CsvHandler is called. Its public fields can be
 * changed while it runs to alter the answers that follow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ModulPlus.Model;
using ModulPlus.Properties;
using ModulPlus.Utils;
using Tekla.Structures.Model;
using Xunit;

namespace ModulPlus.Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// One catalogue row split by ';'. The matching test reads it back as article number
        /// 1020060, GWP 0.52, weight 0.236, article name "Skrue M20x60" and tested "Yes", with
        /// length 60 at the fourth field.
        /// </summary>
        private const string Bolt = "1020060;Skrue m/mutter;M20;60;ISO4014/ISO4032;8.8;VF;0.52;0.236;ISO4014.pdf;EPD_bolts.pdf;Yes;Skrue M20x60;;;;;;;;";

        /// <summary>
        /// Stands for the catalogue server on 127.0.0.1: answers HEAD and GET with Last-Modified.
        /// </summary>
        private sealed class CatalogueServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();

            /// <summary>
            /// These are public fields, so a test can change the body, time or status between
            /// requests. The default body is a header line followed by the one row.
            /// </summary>
            public byte[] Body = Encoding.UTF8.GetBytes("header\n" + Bolt + "\n");
            public DateTime LastModified = new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Utc);
            public int Status = 200;
            /// <summary>
            /// Counts every request served, HEAD and GET alike; the update test uses it to show
            /// that no request was made.
            /// </summary>
            public int Requests;

            public CatalogueServer()
            {
                // Port 0 lets the system pick a free port. The TcpListener is stopped at once so
                // that HttpListener can take that same port.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                var port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // Points the catalogue code at this listener. Nothing here sets the value back
                // after the server is disposed.
                Settings.Default["CatalogueUrl"] = $"http://127.0.0.1:{port}/modulplus.csv";
                // The serving loop runs in the background, so the constructor returns at once.
                Task.Run(Serve);
            }

            private async Task Serve()
            {
                while (listener.IsListening)
                {
                    // Dispose closes the listener, which ends IsListening, and the pending
                    // GetContextAsync then throws. The task from Task.Run is never awaited, so
                    // that exception ends Serve without reaching the test.
                    var context = await listener.GetContextAsync();
                    Requests++;
                    context.Response.StatusCode = Status;
                    // "R" writes the HTTP date form without converting the time. LastModified is
                    // UTC, so the header carries the exact instant.
                    context.Response.Headers["Last-Modified"] = LastModified.ToString("R");
                    // Content-Length is set for HEAD as well, so a HEAD answer reports the size
                    // while only GET sends the body.
                    context.Response.ContentLength64 = Body.Length;
                    if (context.Request.HttpMethod == "GET")
                    {
                        context.Response.OutputStream.Write(Body, 0, Body.Length);
                    }
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public async Task UpdateCheckAndDownloadFollowTheServersTime()
        {
            var folder = TestModel.NewFolder();
            var local = Path.Combine(folder, "modulplus.csv");
            using (var server = new CatalogueServer())
            {
                // With no local file an update is needed, and the check decides this without
                // asking the server, so Requests stays 0.
                Assert.True(await CsvHandler.NeedsUpdating(folder));
                Assert.Equal(0, server.Requests);

                File.WriteAllText(local, "old");
                // A local copy stamped one day before the server's time must be updated.
                File.SetLastWriteTimeUtc(local, server.LastModified.AddDays(-1));
                Assert.True(await CsvHandler.NeedsUpdating(folder));

                // Downloading replaces the file with the body, stamps it with the server's time
                // and keeps the old text as one modulplus_*.csv copy. After that the two times are
                // equal, so no update is needed.
                await CsvHandler.DownloadFileHttp(true, folder);
                Assert.Equal(server.Body, File.ReadAllBytes(local));
                Assert.Equal(server.LastModified, File.GetLastWriteTimeUtc(local));
                var backup = Directory.GetFiles(folder, "modulplus_*.csv").Single();
                Assert.Equal("old", File.ReadAllText(backup));
                Assert.False(await CsvHandler.NeedsUpdating(folder));

                // A 500 answer makes the check throw HttpRequestException instead of returning a
                // result.
                server.Status = 500;
                await Assert.ThrowsAsync<HttpRequestException>(() => CsvHandler.NeedsUpdating(folder));
            }
        }

        [Fact]
        public void GetCsvRowsSkipsHeaderAndBlankLinesAndRefusesAnOddRow()
        {
            var folder = TestModel.NewFolder();
            var file = Path.Combine(folder, "modulplus.csv");
            // The file is a header, the first row, a blank line and a second row that differs only
            // in its article number. Only the two data rows come back.
            File.WriteAllText(file, "header\n" + Bolt + "\n\n" + Bolt.Replace("1020060", "1020070") + "\n");

            Assert.Equal(new[] { "1020060", "1020070" }, CsvHandler.GetCsvRows(folder).Select(r => r.ArtNo));

            // The appended row has three fields. The error calls it row 5, so the count takes
            // every file line from 1, the header and the blank line included.
            File.AppendAllText(file, "1;2;3\n");
            var e = Assert.Throws<InvalidDataException>(() => CsvHandler.GetCsvRows(folder));
            Assert.Contains("CSV row 5 ", e.Message);
        }

        [Fact]
        public void MatchingComparesLengthForBoltsOnlyAndTakesTheRowsData()
        {
            var row = new CsvRow(Bolt.Split(';'));
            var nutRow = new CsvRow("2020000;Mutter;M20;60;ISO4032;8;VF;0.14;0.062;ISO4032.pdf;EPD_nuts.pdf;Yes;Mutter M20;;;;;;;;".Split(';'));
            // Each call builds a fresh bolt with the row's name, dimension, standard, finish and
            // grade, so only the length decides the match.
            BoltObject NewBolt(double length) => new BoltObject(InternalType.Bolt, new BoltGroup(), "Skrue m/mutter", "M20", length,
                "ISO4014/ISO4032", "VF", "8.8", "model name", new List<NutObject>(), new List<WasherObject>());
            var nut = new NutObject(InternalType.Nut1, new BoltGroup(), 20, "Mutter", "ISO4032", "VF", "8", "nut");

            // Length 70 misses the row's 60. The nut is built without a length, yet it still
            // matches a row that has 60, so length counts for bolts only.
            Assert.False(NewBolt(70).AddDataIfMatch(row));
            Assert.True(nutRow.Matches(nut));

            var bolt = NewBolt(60);
            Assert.True(bolt.AddDataIfMatch(row));
            Assert.Equal(("1020060", 0.52, 0.236, "Skrue M20x60", "Yes"), (bolt.ArtNo, bolt.GWP, bolt.Weight, bolt.ArtikkelNavn, bolt.Tested));
            // Each PDF name comes back as a full address, with a different folder for the product
            // sheet and for the EPD.
            Assert.Equal("https://supplier.example/wp-content/uploads/2016/04/ISO4014.pdf", bolt.PDF_Product);
            Assert.Equal("https://supplier.example/wp-content/uploads/2024/12/EPD_bolts.pdf", bolt.PDF_EPD);

            // The catalogue's "." decimals read the same under a decimal comma; an empty length
            // matches no bolt.
            var culture = CultureInfo.CurrentCulture;
            // The caller's culture is kept and restored in finally, so later tests on this thread
            // see their own culture.
            CultureInfo.CurrentCulture = new CultureInfo("nb-NO");
            try
            {
                // ";60;" occurs once in the row, so this replace empties exactly the length field.
                Assert.False(NewBolt(60).AddDataIfMatch(new CsvRow(Bolt.Replace(";60;", ";;").Split(';'))));
                var halfBolt = NewBolt(62.5);
                Assert.True(halfBolt.AddDataIfMatch(new CsvRow(Bolt.Replace(";60;", ";62.5;").Split(';'))));
                // Under the comma culture the row's numbers still read as 0.52 and 0.236.
                Assert.Equal((0.52, 0.236), (halfBolt.GWP, halfBolt.Weight));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
