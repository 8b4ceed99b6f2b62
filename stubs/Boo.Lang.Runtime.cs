// Stand-in for the Boo language runtime, which no registry serves: the scripts, converted from UnityScript,
// keep `using Boo.Lang.Runtime;` and call nothing of it. An empty namespace, compiled into Scripts.csproj.
namespace Boo.Lang.Runtime { }
