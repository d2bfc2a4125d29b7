using System.Security.Cryptography;
using Cymevio.Common.IO;
using Cymevio.Common.Serialization;
using Cymevio.Framework.Data;
using Cymevio.Common.Framework;

namespace Cymevio.Business.Logic.Project
{
    public class EncryptionHelper
    {
    }
}
