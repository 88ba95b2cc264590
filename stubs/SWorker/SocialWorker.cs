// Stand-in for the share-sheet plug-in: prints the message it would share.
using System;

namespace SWorker
{
    public static class SocialWorker
    {
        public static void CreateChooser(string message, string imagePath, Action onClosed)
        {
            Console.WriteLine("[share stand-in] " + message);
            onClosed?.Invoke();
        }
    }
}
