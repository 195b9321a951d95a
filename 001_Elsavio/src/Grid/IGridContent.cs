/*
 * Content whose grid position can be read as nullable, set or removed.
 */
using Elsavio.Grid;

namespace Elsavio.Grid
{
    public interface IGridContent
    {
        GridPosition? GetGridPosition();
        void SetGridPosition(GridPosition gridPosition);
        void RemoveGridPosition();
    }
}
