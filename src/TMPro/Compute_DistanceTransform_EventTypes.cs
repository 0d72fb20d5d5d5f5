/*
 * Two states of a distance transform computation: processing or completed.
 */
namespace TMPro
{
    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }
}
