/*
 * Base for local and bucket files; subclasses fill the protected name and size.
 */
namespace DraveLio.Aws.Core;

// abstract file
public abstract class AwsFile
{
    protected long m_Size;
    protected string m_FileName = "";

    public virtual string FileName => m_FileName;
    public virtual long Size => m_Size;
}
