/*
 * Contract for records that expose a byte-array row version for concurrency checks.
 */
namespace Evrerel;

public interface IConcurrencyControl
{
    byte[] RowVersion { get; }
}
