// Plain stand-in for the EZReplayManager replay asset: keeps whether it records and which view mode
// is on; nothing is recorded or played back.
public enum ViewMode { LIVE, REPLAY }

public class EZReplayManager
{
    public static readonly EZReplayManager get = new EZReplayManager();

    public bool isRecording;
    public ViewMode currentMode = ViewMode.LIVE;

    public void record() { isRecording = true; }
    public void stop() { isRecording = false; }
    public void switchModeTo(ViewMode mode) { currentMode = mode; }
}
