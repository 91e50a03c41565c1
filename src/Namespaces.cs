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

namespace ʊʋʐʋʐʊ.ʌʍʊ.ʌʊʌ.ʍʍʋ.ʋʍʌ
{
}

namespace ʊʋʐʋʐʊ.ʌʍʊ.ʌʊʌ.ʍʍʋ.ʌʍʋ
{
}

namespace ʋʊʋ
{
}

namespace ʍʋʍ.ʋʊʍ.ʌʊʊ
{
}

namespace ʍʋʍ.ʋʊʍ.ʊʌʊ
{
}

namespace ʍʋʍ.ʋʊʍ.ʌʌʌ
{
}

namespace ʍʋʍ.ʋʊʍ.ʍʌʌ
{
}

namespace ʍʋʍ.ʋʊʍ.ʋʍʋ
{
}

namespace ʍʋʍ.ʋʊʍ.ʋʋʍ
{
}

namespace ʍʋʍ.ʋʌʌ
{
}

namespace ʍʋʍ.ʊʊʍʊ
{
}

namespace RO
{
}

namespace Archives
{
}

namespace Param
{
}

namespace Shared
{
}

namespace Zalrilor
{
}
