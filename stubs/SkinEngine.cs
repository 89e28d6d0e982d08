// Stand-in for the commercial IrisSkin skin library, which no registry here serves.
// Form1 only declares a SkinEngine field and never sets or reads it, so the class is empty.
namespace Sunisoft.IrisSkin
{
    public class SkinEngine
    {
    }
}
