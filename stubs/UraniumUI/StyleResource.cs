// Stand-in for UraniumUI's material StyleResource: a resource dictionary that merges the colours
// given in ColorsOverride.
[assembly: XmlnsDefinition("http://schemas.enisn-projects.io/dotnet/maui/uraniumui/material", "UraniumUI.Material.Resources")]

namespace UraniumUI.Material.Resources;

public class StyleResource : ResourceDictionary
{
    private ResourceDictionary? _colorsOverride;

    public ResourceDictionary? ColorsOverride
    {
        get => _colorsOverride;
        set
        {
            _colorsOverride = value;
            if (value is not null)
                MergedDictionaries.Add(value);
        }
    }
}
