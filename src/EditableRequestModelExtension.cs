/*
 * Both overloads refuse an edit by throwing ConcurrencyException when the request's data has a
 * version stamp that is missing or differs byte for byte from the comparison stamp. One overload
 * takes the stored stamp directly, and the other reads it from a stored record.
 */
using System.Linq;

namespace Evrerel;

public static class EditableRequestModelExtension
{
    /// <summary>
    /// 检查是否更改
    /// </summary>
    public static void CheckRowVersion<TData>(this EditableRequestModel<TData> model, byte[] rowVersionCompare) where TData : class, IConcurrencyControl
    {
        //首先检查是否更改
        IConcurrencyControl modelData = model.Data;
        // When model.Data is null, the check is skipped and nothing throws. A null
        // rowVersionCompare does throw.
        if (modelData != null)
            if (!(rowVersionCompare != null && modelData.RowVersion != null && rowVersionCompare.SequenceEqual(modelData.RowVersion)))
                throw new ConcurrencyException("数据已被其他用户修改，请刷新后重试！");
    }

    /// <summary>
    /// 检查是否更改
    /// </summary>
    public static void CheckRowVersion<TData>(this EditableRequestModel<TData> model, TData dataCompare) where TData : class, IConcurrencyControl
    {
        //首先检查是否更改
        IConcurrencyControl compareData = dataCompare;
        // A null comparison record skips the whole check. The first overload treats a null stamp
        // as a mismatch instead.
        if (compareData != null)
        {
            IConcurrencyControl modelData = model.Data;
            // Equal stamps pass, while a null stamp on either side throws, as does differing
            // length or content.
            if (modelData != null)
                if (!(compareData.RowVersion != null && modelData.RowVersion != null && compareData.RowVersion.SequenceEqual(modelData.RowVersion)))
                    throw new ConcurrencyException("数据已被其他用户修改，请刷新后重试！");
        }
    }
}
