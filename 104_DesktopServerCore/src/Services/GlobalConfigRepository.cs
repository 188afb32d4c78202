using System.Threading.Tasks;
using DesktopServer.Core.Services.Interfaces;
using Shared.Data.Interfaces;
using Shared.Data.Models.GlobalConfig;

namespace DesktopServer.Core.Services
{
    public class GlobalConfigRepository : IGlobalConfigRepository
    {
        private readonly IDocumentStoreHolder documentStoreHolder;

        public GlobalConfigRepository(IDocumentStoreHolder documentStoreHolder)
        {
            this.documentStoreHolder = documentStoreHolder;
        }

        public GlobalWallConfig GlobalWallConfig { get; private set; }

        public async Task InitialiseAsync()
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                GlobalWallConfig = await session.LoadAsync<GlobalWallConfig>(nameof(GlobalWallConfig));
            }

            if (GlobalWallConfig == null)
            {
                GlobalWallConfig = GlobalWallConfig.DefaultConfig;
                await SaveGlobalConfigsAsync();
            }
        }

        public async Task SaveGlobalConfigsAsync()
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                await session.StoreAsync(GlobalWallConfig);
                await session.SaveChangesAsync();
            }
        }
    }
}
