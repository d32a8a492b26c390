// Stand-in for Google Play services' Com.Google.Android.Gms.Common.Api.Status, named by src/Com/.../Result.cs.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
