/*
 * Exercises Csv_Handler against temporary files: each fact writes CSV text through write, checks
 * one reader method on it, and also checks it on a path that does not exist. Together they pin
 * down trimming of headers and values, multi-word headers landing on snake-case properties,
 * failure on an unparsable number, and first-wins handling of repeated keys.
 */
using Csv_Functions;
using Xunit;

public class Csv_Handler_Tests
{
    /// <summary>
    /// Stray spaces around headers and values let the facts check trimming.
    /// </summary>
    const string parts = " Part Number , Description,QTY\nA-1, Bolt ,4\nB-2,Nut,10\n";
    const string missing = "no_such_file.csv";

    static string write(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    public class Part
    {
        public string part_number { get; set; }
        public string description { get; set; }
        public int qty { get; set; }
    }

    [Fact]
    public void get_headers_gives_trimmed_names_or_null()
    {
        Assert.Equal(new[] { "Part Number", "Description", "QTY" }, Csv_Handler.get_headers(write(parts)));
        Assert.Null(Csv_Handler.get_headers(missing));
        Assert.Null(Csv_Handler.get_headers(write("")));
    }

    [Fact]
    public void build_dictionary_on_header_keys_trimmed_values_by_header()
    {
        var rows = Csv_Handler.build_dictionary_on_header(write(parts));
        Assert.Equal(2, rows.Count);
        Assert.Equal("Bolt", rows[0]["Description"]);
        Assert.Equal("10", rows[1]["QTY"]);
        Assert.Empty(Csv_Handler.build_dictionary_on_header(missing));
    }

    [Fact]
    public void try_get_object_list_matches_multi_word_headers()
    {
        Assert.True(Csv_Handler.try_get_object_list(write(parts), out List<Part> lst));
        Assert.Equal(new[] { "A-1/Bolt/4", "B-2/Nut/10" }, lst.Select(p => $"{p.part_number}/{p.description}/{p.qty}"));
        Assert.False(Csv_Handler.try_get_object_list(missing, out lst));
        // The qty cell "four" cannot become an int, so the whole call reports false.
        Assert.False(Csv_Handler.try_get_object_list(write("Part Number,Description,QTY\nA-1,Bolt,four\n"), out lst));
    }

    [Fact]
    public void build_mapping_dictionary_keeps_first_value_of_a_key()
    {
        // Key a appears twice; the expected map keeps its first value, 1.
        string path = write("a,1\nb,2\na,3\n");
        Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, Csv_Handler.build_mapping_dictionary(path, 0, 1));
        // Column 5 lies past both columns of every row, so no pair is built.
        Assert.Empty(Csv_Handler.build_mapping_dictionary(path, 0, 5));
        Assert.Empty(Csv_Handler.build_mapping_dictionary(missing, 0, 1));
    }
}
