/*
 * Keeps a local copy of the catalogue CSV in a Resources folder under the application startup path
 * and reads it into CsvRow objects. NeedsUpdating compares the server's Last-Modified header,
 * fetched with a HEAD request, against the local file's write time. DownloadFileHttp fetches the
 * file and stamps it with that same header time, so a fresh download compares as current.
 * GetCsvRows parses that local file. Each method takes an optional folder that defaults to
 * localDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ModulPlus.Utils
{
    static class CsvHandler
    {
        private static readonly string localDir = Path.Combine(Application.StartupPath, "Resources");
        private static readonly string fileName = "modulplus.csv";
        /// <summary>
        /// Read from settings on every access.
        /// </summary>
        private static string url => Properties.Settings.Default.CatalogueUrl;

        public static async Task<bool> NeedsUpdating(string dir = null)
        {
            dir ??= localDir;
            var localFilePath = Path.Combine(dir, fileName);
            // When there is no local file, an update is needed and no network call is made.
            if (File.Exists(localFilePath))
            {
                var localFileTime = File.GetLastWriteTimeUtc(localFilePath);

                DateTime? remoteFileTime = null;
                using (HttpClient client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Head, url);
                    var response = await client.SendAsync(request);
                    // A failed or non-success HEAD response throws HttpRequestException instead of
                    // returning a result.
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException();
                    }
                    remoteFileTime = response.Content.Headers.LastModified?.UtcDateTime;
                }
                
                // A server that sends no Last-Modified header always triggers an update.
                if (!remoteFileTime.HasValue)
                {
                    return true;
                }
                // Equal times give false, which is the case right after DownloadFileHttp sets the
                // local time to the header time.
                return remoteFileTime > localFileTime;
            }            
            return true;
        }

        public static async Task DownloadFileHttp(bool backup, string dir = null)
        {
            dir ??= localDir;
            string path = Path.Combine(dir, fileName);

            //Make a backup if there is a local file
            if (backup && File.Exists(path))
            {
                // The name looks like modulplus_yyyyMMdd_HHmmss.csv, in UTC. File.Copy does not
                // overwrite, so a second backup within the same second throws IOException.
                string copyFileName = Path.GetFileNameWithoutExtension(fileName) + "_" + string.Format("{0:yyyyMMdd_HHmmss}", DateTime.UtcNow) + Path.GetExtension(fileName);
                string copyPath = Path.Combine(dir, copyFileName);
                // The backup is made before the download, so it remains even if the download
                // fails.
                File.Copy(path, copyPath);
            }

            //Get the new file
            using (HttpClient client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                if (response == null || !response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException();
                }

                var writeTime = response.Content.Headers.LastModified?.UtcDateTime;
                byte[] data = await response.Content.ReadAsByteArrayAsync();
                File.WriteAllBytes(path, data);
                // Stamping the header time keeps NeedsUpdating false until the server file
                // changes; without a header, the current UTC time is used.
                File.SetLastWriteTimeUtc(path, writeTime ?? DateTime.UtcNow);
            }
        }

        public static List<CsvRow> GetCsvRows(string dir = null)
        {
            dir ??= localDir;

            var csvData = new List<CsvRow>();

            using (var stream = new StreamReader(Path.Combine(dir, fileName)))
            {
                string line;
                int lineNo = 0;
                var first = true;
                // lineNo counts every line, header included, so an error names the file line
                // counted from 1.
                while ((line = stream.ReadLine()) != null)
                {
                    lineNo++;
                    // The first line is treated as a header and skipped, whatever it contains.
                    if (first)
                    {
                        first = false;
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        var values = line.Split(';');
                        if (values.Length != CsvRow.EXPECTED_FIELD_COUNT)
                        {
                            throw new InvalidDataException($"CSV row {lineNo} is invalid. Expected {CsvRow.EXPECTED_FIELD_COUNT} fields but got {values.Length}.");
                        }
                        csvData.Add(new CsvRow(values));
                    }
                }
            }
            return csvData;
        }
    }
}
