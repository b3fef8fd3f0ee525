using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;


namespace Csv_Functions
{
    public class Csv_Handler
    {

        /// <summary>
        /// Returns null for a missing file or any read failure, so callers must check for null
        /// rather than an empty list.
        /// </summary>
        public static List<string> get_headers(string path)
        {
            if (!File.Exists(path)) return null;
            try
            {
                CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    PrepareHeaderForMatch = header =>
                        Regex.Replace(header.Header.ToLower().Trim(), @"\s+", "_"),
                    TrimOptions = TrimOptions.Trim,
                    HasHeaderRecord = true
                };

                using (StreamReader reader = new StreamReader(path))
                using (CsvReader csv = new CsvReader(reader, config))
                {
                    // CsvHelper needs Read before ReadHeader. On an empty file ReadHeader throws,
                    // and the catch returns null.
                    csv.Read(); // MUST READ FIRST
                    csv.ReadHeader(); // NOW READ HEADER

                    return csv.HeaderRecord.ToList();
                }
            }
            catch (Exception err)
            {
                string msg = err.Message;
                return null;
            }

        }
        public static List<Dictionary<string, string>> build_dictionary_on_header(string path)
        {
            List<Dictionary<string, string>> recs = new List<Dictionary<string, string>>();
            // Used only to reject a missing or headerless file early. An empty list is returned
            // then, not null.
            var headers = get_headers(path);
            if (headers == null) return recs;


            // Unlike the other readers, this one has no header normalisation, so dictionary keys
            // keep the header text as written.
            CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                TrimOptions = TrimOptions.Trim,
                HasHeaderRecord = true
            };

            // This read has no try/catch, so I/O or parse errors here reach the caller.
            using (StreamReader reader = new StreamReader(path))
            using (CsvReader csv = new CsvReader(reader, config))
            {
                var myrecords = csv.GetRecords<dynamic>();

                foreach (var record in myrecords)
                {
                    // Skip totally empty rows
                    if (record == null) continue;
                    Dictionary<string, string> pairs = new Dictionary<string, string>();
                    IDictionary<string, object> csvrow = record as IDictionary<string, object>;
                    foreach (var header in csvrow.Keys)
                    {
                        // Null fields are left out, so a row's dictionary may lack some header
                        // keys.
                        if (csvrow[header] != null)
                        {
                            pairs.Add(header.Trim(), ((string)csvrow[header]).Trim());
                        }

                    }
                    recs.Add(pairs);
                }
            }
            return recs;
        }
        public static bool try_get_object_list<T>(string csv_path, out List<T> lst)
        {
            lst = new List<T>();
            if (!File.Exists(csv_path))
            {
                return false;
            }


            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                // Normalize headers: lowercase + trim
                PrepareHeaderForMatch = header =>
                    Regex.Replace(header.Header.ToLower().Trim(), @"\s+", "_")
                ,
                TrimOptions = TrimOptions.Trim,
                HasHeaderRecord = true
            };

            using (StreamReader reader = new StreamReader(csv_path))
            using (CsvReader csv = new CsvReader(reader, config))
            {
                try
                {
                    var records = csv.GetRecords<T>();
                    foreach (var record in records)
                    {
                        lst.Add(record);
                    }
                }
                catch (Exception err)
                {
                    string msg = err.Message;
                    return false;
                }
            }
            return true;
        }
        public static Dictionary<string, string> build_mapping_dictionary(string csv_path, int key_index, int value_index)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();

            try
            {
                using (StreamReader reader = new StreamReader(csv_path))
                using (CsvReader csv = new CsvReader(reader, CultureInfo.InvariantCulture))
                {
                    // ReadHeader is never called, so the first line is treated as data and may add
                    // a header-to-header pair.
                    while (csv.Read())
                    {
                        // Rows with too few fields are skipped.
                        if (csv.TryGetField<string>(key_index, out string key) && csv.TryGetField<string>(value_index, out string value))
                        {
                            // The first occurrence of a key wins, and later duplicates are
                            // ignored.
                            if (!map.ContainsKey(key))
                            {
                                map[key] = value;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                string msg = err.Message;
            }

            return map;
        }
    }
}
