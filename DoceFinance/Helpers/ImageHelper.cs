/*
 * Converts between base64 text and images: one method decodes a string into a MAUI ImageSource and
 * reports failure instead of throwing, and the other reads a whole stream and encodes its bytes.
 */
using Microsoft.Maui.Controls;

namespace DoceFinance.Helpers;

public static class ImageHelper
{
    public static bool TryCreateImageSourceFromBase64(string base64, out ImageSource image)
    {
        image = null;
        if (string.IsNullOrWhiteSpace(base64))
            return false;

        try
        {
            var bytes = Convert.FromBase64String(base64);
            // The factory opens a new MemoryStream over the same decoded bytes each time the
            // source is loaded.
            image = ImageSource.FromStream(() => new MemoryStream(bytes));
            return true;
        }
        catch
        {
            image = null;
            return false;
        }
    }

    public static async Task<string> ToBase64Async(Stream stream)
    {
        if (stream == null)
            return null;

        using var ms = new MemoryStream();
        await stream.CopyToAsync(ms);

        return Convert.ToBase64String(ms.ToArray());
    }
}
