/*
 * Abstract factory base: each subclass builds its own PddGame through Create.
 */
using DataLayer;
namespace Pdd
{
    public abstract class Game
    {
        public abstract PddGame Create();
    }
}
