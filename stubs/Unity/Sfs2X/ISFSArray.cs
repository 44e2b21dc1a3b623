// Stand-in for the SmartFox game server client (Sfs2X): only the type the game names.
namespace Sfs2X.Entities.Data
{
    public interface ISFSArray
    {
    }
}
