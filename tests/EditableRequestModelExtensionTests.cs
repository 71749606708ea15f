/*
 * Tests the CheckRowVersion extension, which compares a request's row stamp with a stored stamp or
 * a stored record. Equal stamps pass, and differing or null stamps throw ConcurrencyException. The
 * check is skipped when the request data or the stored record is absent.
 */
using Xunit;

namespace Evrerel.Tests;

public class EditableRequestModelExtensionTests
{
    class Row : IConcurrencyControl
    {
        public byte[] RowVersion { get; set; }
    }

    static EditableRequestModel<Row> Request(params byte[] stamp) => new() { Data = Stored(stamp) };

    static Row Stored(params byte[] stamp) => new() { RowVersion = stamp };

    [Fact]
    public void StoredStampPassesWhenEqualAndThrowsWhenChanged()
    {
        Request(1, 2).CheckRowVersion(new byte[] { 1, 2 });
        Assert.Throws<ConcurrencyException>(() => Request(1, 2).CheckRowVersion(new byte[] { 1, 3 }));
    }

    [Fact]
    public void StoredRecordPassesWhenEqualAndThrowsWhenChanged()
    {
        Request(1, 2).CheckRowVersion(Stored(1, 2));
        Assert.Throws<ConcurrencyException>(() => Request(1, 2).CheckRowVersion(Stored(1, 3)));
    }

    [Fact]
    public void MissingRequestDataOrStoredRecordSkipsTheCheck()
    {
        // The casts choose between the stamp overload and the record overload for a bare null.
        new EditableRequestModel<Row>().CheckRowVersion((byte[])null);
        new EditableRequestModel<Row>().CheckRowVersion(Stored(1));
        Request(1).CheckRowVersion((Row)null);
    }

    [Fact]
    public void MissingOrLongerStampThrows()
    {
        Assert.Throws<ConcurrencyException>(() => Request(1).CheckRowVersion((byte[])null));
        // Passing null to the params parameter supplies a null array itself, so RowVersion is null
        // rather than empty.
        Assert.Throws<ConcurrencyException>(() => Request(null).CheckRowVersion(new byte[] { 1 }));
        Assert.Throws<ConcurrencyException>(() => Request(null).CheckRowVersion(Stored(1)));
        Assert.Throws<ConcurrencyException>(() => Request(1).CheckRowVersion(Stored(null)));
        // Here the stored stamp is one byte longer than the request's.
        Assert.Throws<ConcurrencyException>(() => Request(1).CheckRowVersion(new byte[] { 1, 2 }));
    }
}
