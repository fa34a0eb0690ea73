/*
 * Keeps the current password in a SecureString and returns it as a plain string on request.
 * SetPassword disposes and replaces the instance on each call; null leaves a new, empty, writable
 * one. GetSecurePassword copies the value to unmanaged memory, reads it, and zeroes and frees that
 * buffer in finally.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;

namespace FenvaRex.Mobile.Core.Actions.Login;

public class UserPasswordHolder : IDisposable
{
    private SecureString _password = new();

    public void SetPassword(string? password)
    {
        _password.Dispose();
        _password = new SecureString();

        if (password == null)
        {
            return;
        }

        foreach (var c in password)
        {
            _password.AppendChar(c);
        }

        _password.MakeReadOnly();
    }

    public string? GetSecurePassword()
    {
        var valuePointer = IntPtr.Zero;
        try
        {
            valuePointer = Marshal.SecureStringToGlobalAllocUnicode(_password);
            return Marshal.PtrToStringUni(valuePointer);
        }
        finally
        {
            Marshal.ZeroFreeGlobalAllocUnicode(valuePointer);
        }
    }

    public void Dispose()
    {
        _password?.Dispose();
    }
}
