/*
 * One- and two-argument generic delegates with contravariant inputs and a covariant result.
 */
namespace DisplayInfo.Utilities {
    public delegate TResult GenericFunc<in T1, out TResult>(T1 arg1);
    public delegate TResult GenericFunc<in T1, in T2, out TResult>(T1 arg1, T2 arg2);
}
