// Namespaces that the scripts import and that hold nothing the built files use.
namespace EldersQuest.Debugging
{
}

namespace MIRENOSystem
{
}

namespace GameStruct
{
}
