/*
 * Declares a delegate type for callbacks that take no arguments and return nothing.
 */
namespace dalledex
{
    internal delegate void LoginSuccessD();
}
