/*
 * Wraps an injected IMemoryCache so callers can store a value under a string key for a time span,
 * read it back typed, check whether the key is still present, and remove it.
 */
using Microsoft.Extensions.Caching.Memory;

namespace DoceFinance.ViewHelpers
{
    public class CacheServiceHelper
    {
        private readonly IMemoryCache _memoryCache;

        public CacheServiceHelper(IMemoryCache memoryCache)
        {
            _memoryCache = memoryCache;
        }

        public void Save<T>(string key, T data, TimeSpan expiration)
        {
            _memoryCache.Set(key, data, expiration);
        }

        /// <summary>
        /// Returns default(T) both when the key is absent and when the stored value is not a T, so
        /// a null or zero result does not tell these cases apart.
        /// </summary>
        public T Get<T>(string key)
        {
            if (_memoryCache.TryGetValue(key, out T data))
            {
                return data;
            }

            return default;
        }

        public bool IsExpired(string key)
        {
            return !_memoryCache.TryGetValue(key, out _);
        }

        public void Remove(string key)
        {
            _memoryCache.Remove(key);
        }

        public void Clear()
        {
            throw new NotImplementedException("Para limpar tudo, é necessário rastrear as chaves manualmente.");
        }
    }
}
