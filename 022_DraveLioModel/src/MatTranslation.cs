namespace DraveLio.Model
{
    /// <summary>
    /// One line "id=name" of a material translation table. Two entries are equal when they have
    /// the same id, so a table names each material once.
    /// </summary>
    public class MatTranslation
    {
        public int Id { get; set; }

        public string MaterialName { get; set; }

        public override bool Equals(object obj)
        {
            return obj is MatTranslation other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
