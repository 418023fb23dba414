using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Loads images from local files into sprites, once per address. Only local files are read: a
    /// "file://" address or a plain path (relative to the working folder). Any other address is
    /// never downloaded; a warning is logged and the callback is not called.
    /// </summary>
    public static class ImageCache
    {
        private const string FILE_SCHEME = "file://";

        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Calls onLoaded on a later frame, as a download would, also when the sprite is cached.
        /// A missing or unreadable file logs a warning and never calls back.
        /// </summary>
        public static void Load(string url, UnityAction<Sprite> onLoaded)
        {
            if (string.IsNullOrEmpty(url))
            {
                Debug.LogWarning("ImageCache: empty image address");
                return;
            }

            var path = ToLocalPath(url);
            if (path == null)
            {
                Debug.LogWarningFormat("ImageCache: {0} is not a local file; remote images are not loaded", url);
                return;
            }

            CoroutineManager.StartCoroutine(LoadNextFrame(url, path, onLoaded));
        }

        private static IEnumerator LoadNextFrame(string url, string path, UnityAction<Sprite> onLoaded)
        {
            yield return null;

            // The same sprite object is handed out for every later request of this address.
            if (!sprites.TryGetValue(url, out var sprite) || sprite == null)
            {
                sprite = ReadSprite(path);
                if (sprite == null)
                {
                    yield break;
                }

                sprites[url] = sprite;
            }

            onLoaded?.Invoke(sprite);
        }

        private static Sprite ReadSprite(string path)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception exc) when (exc is IOException || exc is UnauthorizedAccessException)
            {
                Debug.LogWarningFormat("ImageCache: cannot read {0}: {1}", path, exc.Message);
                return null;
            }

            var texture = new Texture2D(2, 2);
            if (!texture.LoadImage(data))
            {
                Debug.LogWarningFormat("ImageCache: {0} is not an image", path);
                return null;
            }

            texture.name = Path.GetFileNameWithoutExtension(path);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        /// <summary>
        /// The file path behind a "file://" address or a plain path; null for any other scheme,
        /// such as http or https.
        /// </summary>
        private static string ToLocalPath(string url)
        {
            if (url.StartsWith(FILE_SCHEME, StringComparison.OrdinalIgnoreCase))
            {
                return Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.IsFile
                    ? uri.LocalPath
                    : url.Substring(FILE_SCHEME.Length);
            }

            // "scheme://…" (http, https, ftp…) is remote; a drive letter such as "C:\" is not a scheme.
            var schemeEnd = url.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd > 1)
            {
                return null;
            }

            // A relative path is a file shipped with the app.
            return Path.Combine(Application.streamingAssetsPath, url);
        }
    }
}
