// Stand-in for UnityScript's runtime namespaces (Boo.Lang.Runtime, UnityScript.Lang), which
// GameManager names but whose members it does not call. NuGet serves no Boo.Lang.
namespace Boo.Lang.Runtime { }

namespace UnityScript.Lang { }
