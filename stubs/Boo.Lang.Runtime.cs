// Stand-in for Boo.Lang.Runtime, the runtime of Unity's old Boo language: the scripts only name its
// namespace in a using, so it holds one empty type.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
    }
}
