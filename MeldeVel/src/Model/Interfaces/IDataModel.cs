/*
 * Declares a single parameterless Reset method for data models to implement.
 */
namespace MeldeVel.Model.Interfaces
{
    public interface IDataModel
    {
        void Reset();
    }
}
