// Stand-in for UraniumUI's AddMaterialIconFonts: no icon font files ship here, so it adds none.
namespace UraniumUI;

public static class FontCollectionExtensions
{
    public static IFontCollection AddMaterialIconFonts(this IFontCollection fonts) => fonts;
}
