/*
 * Declares the game modes and outcome states for the Pdd game; Failed is 0.
 */
using DataLayer;
using DataLayer.EntitiesBusiness;

namespace Pdd
{
    public enum GameType
    {
        Training = 1,
        Exam = 2,
        Competition = 3
    }
    public enum PddGameStatus
    {
        Failed = 0,
        Success = 1,
        Started = 2
    }
}
