// Stand-in for the Unity engine's assets and Resources.Load, reading the game's own art under Resources/ beside the build.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds { get; internal set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        // A .png gives a Sprite when one is asked for, else a Texture2D; a .wav an AudioClip; a .controller a RuntimeAnimatorController.
        public static Object Load(string path, Type type)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            Object asset;
            switch (Path.GetExtension(file))
            {
                case ".png" when type == typeof(Sprite):
                    // The PNG header holds the width and height, big-endian, at bytes 16 and 20; a sprite has 100 pixels a unit.
                    byte[] header = new byte[24];
                    using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header);
                    float width = (header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19]) / 100f;
                    float height = (header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23]) / 100f;
                    asset = new Sprite { bounds = new Bounds { size = new Vector3(width, height, 0) } };
                    break;
                case ".png":
                    asset = new Texture2D();
                    break;
                case ".wav":
                    asset = new AudioClip();
                    break;
                case ".controller":
                    asset = new RuntimeAnimatorController();
                    break;
                default:
                    return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
