/*
 * Callback contract through which a phone event is passed on as a string message.
 */
namespace GateWay.Droid.RalmeTorVideo.Interface
{
    public interface VideoState
    {
        void onPhoneEvent(string msg);
    }
}
