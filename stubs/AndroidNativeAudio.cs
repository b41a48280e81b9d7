// Stands in for the Android Native Audio plugin: load and play hand out ids, no sound is made.
public static class AndroidNativeAudio
{
    private static int lastFileId;
    private static int lastStreamId;

    public static void makePool(int maxStreams)
    {
    }

    public static int load(string audioFile, bool usePersistentDataPath)
    {
        return ++lastFileId;
    }

    public static int play(int fileId, float leftVolume, float rightVolume, int priority, int loop, float rate)
    {
        return ++lastStreamId;
    }

    public static void stop(int streamId)
    {
    }
}
