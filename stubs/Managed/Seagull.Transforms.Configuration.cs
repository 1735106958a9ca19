// Stand-in for the maker's transforms configuration library: the character-filter transform form.
namespace Seagull.Transforms.Configuration
{
    public class CharacterFilterTransformForm : System.Windows.Forms.Form { }
}
