using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Management;

namespace EcMasterDotNet
{
}
