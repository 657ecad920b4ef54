/*
 * Names three log detail levels, with implicit values Simple=0, Extended=1, Full=2.
 */
namespace BrimeRo { 
    public enum eLogType { Simple, Extended, Full }; 
}
