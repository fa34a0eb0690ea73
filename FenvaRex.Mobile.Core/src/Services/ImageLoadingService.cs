/*
 * Downloads images as byte arrays through one shared instance, which must be given an HTTP client
 * once before use. Instance is created lazily under a lock, and Initialize stores the
 * configuration and throws on a second call. LoadImage starts a background download and reports
 * the result through callbacks instead of returning a task.
 */
using System.Net.Http;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.Services;

public class ImageLoadingService
{
    private ImageLoadingServiceConfiguration _config;
    private static ImageLoadingService _instance;
    private static readonly object _padLock = new();

    public static ImageLoadingService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_padLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ImageLoadingService();
                    }
                }
            }

            return _instance;
        }
    }

    public void Initialize(ImageLoadingServiceConfiguration config)
    {
        if (_config is not null)
        {
            throw new CiException("ImageLoadingService is already initialized.");
        }

        _config = config;
    }

    /// <summary>
    /// Returns at once. Both callbacks run on a thread-pool thread. Any exception, including one
    /// thrown by onSuccess, leads to onError, which may be null.
    /// </summary>
    public void LoadImage(string url, Action<byte[]> onSuccess, Action onError)
    {
        if (_config == null)
        {
            throw new CiException("ImageLoadingService is not initialized.");
        }

        if (onSuccess is null)
        {
            throw CiException<ArgumentNullException>.WithParameterName(nameof(onSuccess));
        }

        Task.Run(async () =>
            {
                try
                {
                    await using Stream file = await _config.HttpClient.GetStreamAsync(url).ConfigureAwait(false);
                    using var memoryStream = new MemoryStream();

                    await file.CopyToAsync(memoryStream);
                    onSuccess.Invoke(memoryStream.ToArray());
                }
                catch
                {
                    onError?.Invoke();
                }
            })
            .FireAndForget();

    }
}

public class ImageLoadingServiceConfiguration
{
    public ImageLoadingServiceConfiguration(HttpClient client)
    {
        // A null client is replaced with a new HttpClient, so the getter-only HttpClient property
        // is never null.
        HttpClient = client ?? new HttpClient();
    }

    public HttpClient HttpClient { get; }
}
