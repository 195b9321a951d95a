/*
 * Creates one instance of each of four server-data repositories. The fields are readonly and
 * initialized inline, so they are never replaced.
 */
using Elsavio.Repositories.Server;

namespace Elsavio.Repositories
{
    /// <summary>
    /// サーバ上のプレイヤーデータのリポジトリ。GlobalContainer が一つ持つ。
    /// </summary>
    public class RepositoryManager
    {
        public readonly PlayerStatusRepository PlayerStatusRepository = new PlayerStatusRepository();
        public readonly PlayerCharacterRepository PlayerCharacterRepository = new PlayerCharacterRepository();
        public readonly InventoryRepository InventoryRepository = new InventoryRepository();
        public readonly PlayerArenaRepository PlayerArenaRepository = new PlayerArenaRepository();
    }
}
