/*
 * Lists template choices with fixed numeric codes; Default is an alias sharing Elegant's value 3.
 */
namespace Smugmug
{
    public enum TemplateType
    {
        ViewerChoice = 0,
        Elegant = 3,
        Traditional = 4,
        AllThumbs = 7,
        Slideshow = 8,
        Journal = 9,
        SmugmugSmall = 10,
        Filmstrip = 11,
        Default = Elegant,
    };
}
