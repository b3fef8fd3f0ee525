/*
 * Reads the CSV file named by the first command-line argument and prints its headers, each row as
 * header=value pairs, the rows as Part objects, and a map from column 0 to column 1; it exits with
 * 1 when no headers come back, else 0.
 */
using Csv_Functions;

string path = args[0];
List<string> headers = Csv_Handler.get_headers(path);
if (headers == null)
{
    Console.WriteLine("No headers read from: " + path);
    return 1;
}
Console.WriteLine("Headers: " + string.Join(", ", headers));
foreach (var row in Csv_Handler.build_dictionary_on_header(path))
    Console.WriteLine("Row: " + string.Join(", ", row.Select(pair => pair.Key + "=" + pair.Value)));
if (Csv_Handler.try_get_object_list(path, out List<Part> parts))
    foreach (Part part in parts)
        Console.WriteLine($"Part: {part.part_number} {part.description} x{part.qty}");
foreach (var pair in Csv_Handler.build_mapping_dictionary(path, 0, 1))
    Console.WriteLine($"Map: {pair.Key} -> {pair.Value}");
return 0;

/// <summary>
/// Row target for try_get_object_list, which fills these properties from matching headers.
/// </summary>
class Part
{
    public string part_number { get; set; }
    public string description { get; set; }
    public int qty { get; set; }
}
