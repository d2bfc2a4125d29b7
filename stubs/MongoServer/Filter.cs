// Stand-in for a MongoDB server (none can be had here): the query filters of find and count:
// equality, $eq $ne $gt $gte $lt $lte $in $nin $exists $regex, $and $or $nor, dotted paths, and a
// field that holds an array matching when one of its elements does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace MongoServer
{
    internal class FilterException : Exception
    {
        public FilterException(string message) : base(message)
        {
        }
    }

    internal static class Filter
    {
        public static bool Matches(BsonDocument document, BsonDocument filter)
        {
            foreach (BsonElement element in filter)
            {
                switch (element.Name)
                {
                    case "$and":
                        if (!Clauses(element).All(clause => Matches(document, clause)))
                            return false;
                        break;
                    case "$or":
                        if (!Clauses(element).Any(clause => Matches(document, clause)))
                            return false;
                        break;
                    case "$nor":
                        if (Clauses(element).Any(clause => Matches(document, clause)))
                            return false;
                        break;
                    default:
                        if (element.Name.StartsWith("$"))
                            throw new FilterException("unknown top level operator: " + element.Name);
                        if (!Condition(Values(document, element.Name.Split('.')), element.Value))
                            return false;
                        break;
                }
            }
            return true;
        }

        private static IEnumerable<BsonDocument> Clauses(BsonElement element)
        {
            if (!element.Value.IsBsonArray || element.Value.AsBsonArray.Count == 0 || element.Value.AsBsonArray.Any(clause => !clause.IsBsonDocument))
                throw new FilterException(element.Name + " must be a nonempty array of documents");
            return element.Value.AsBsonArray.Select(clause => clause.AsBsonDocument);
        }

        /// <summary>
        /// The values a path reaches; through an array, those of each of its elements.
        /// </summary>
        private static List<BsonValue> Values(BsonValue value, string[] path)
        {
            List<BsonValue> values = new List<BsonValue>();
            if (path.Length == 0)
            {
                values.Add(value);
                return values;
            }
            if (value.IsBsonDocument)
            {
                BsonValue field;
                if (value.AsBsonDocument.TryGetValue(path[0], out field))
                    values.AddRange(Values(field, path.Skip(1).ToArray()));
            }
            else if (value.IsBsonArray)
            {
                foreach (BsonValue item in value.AsBsonArray)
                    values.AddRange(Values(item, path));
            }
            return values;
        }

        private static bool Condition(List<BsonValue> values, BsonValue condition)
        {
            BsonDocument operators = condition as BsonDocument;
            if (operators == null || operators.ElementCount == 0 || !operators.GetElement(0).Name.StartsWith("$"))
                return Equal(values, condition);
            foreach (BsonElement op in operators)
            {
                bool holds;
                switch (op.Name)
                {
                    case "$eq": holds = Equal(values, op.Value); break;
                    case "$ne": holds = !Equal(values, op.Value); break;
                    case "$gt": holds = Compare(values, op.Value, c => c > 0); break;
                    case "$gte": holds = Compare(values, op.Value, c => c >= 0); break;
                    case "$lt": holds = Compare(values, op.Value, c => c < 0); break;
                    case "$lte": holds = Compare(values, op.Value, c => c <= 0); break;
                    case "$in": holds = List(op).Any(item => Equal(values, item)); break;
                    case "$nin": holds = !List(op).Any(item => Equal(values, item)); break;
                    case "$exists": holds = (values.Count > 0) == op.Value.ToBoolean(); break;
                    case "$regex": holds = Matches(values, op.Value, operators.GetValue("$options", "").ToString()); break;
                    case "$options": holds = true; break;
                    // Operators outside this list throw here, including $not, $all, $size,
                    // $elemMatch, $type and $mod, which a MongoDB server supports.
                    default: throw new FilterException("unknown operator: " + op.Name);
                }
                if (!holds)
                    return false;
            }
            return true;
        }

        private static IEnumerable<BsonValue> List(BsonElement op)
        {
            if (!op.Value.IsBsonArray)
                throw new FilterException(op.Name + " needs an array");
            return op.Value.AsBsonArray;
        }

        private static bool Equal(List<BsonValue> values, BsonValue expected)
        {
            if (expected.IsBsonRegularExpression)
                return values.Any(value => value.IsString && expected.AsBsonRegularExpression.ToRegex().IsMatch(value.AsString));
            if (values.Count == 0)
                return expected.IsBsonNull;
            return values.Any(value => value.Equals(expected) || (value.IsNumeric && expected.IsNumeric && value.ToDouble() == expected.ToDouble())
                || (value.IsBsonArray && value.AsBsonArray.Contains(expected)));
        }

        /// <summary>
        /// Values of the same kind as the one compared with: numbers with numbers, text with text.
        /// </summary>
        private static bool Compare(List<BsonValue> values, BsonValue other, Func<int, bool> holds)
        {
            return values.Any(value => (value.IsNumeric && other.IsNumeric && holds(value.ToDouble().CompareTo(other.ToDouble())))
                || (value.BsonType == other.BsonType && !value.IsNumeric && holds(value.CompareTo(other))));
        }

        private static bool Matches(List<BsonValue> values, BsonValue pattern, string options)
        {
            Regex regex = pattern.IsBsonRegularExpression ? pattern.AsBsonRegularExpression.ToRegex()
                : new Regex(pattern.AsString, options.Contains("i") ? RegexOptions.IgnoreCase : RegexOptions.None);
            return values.Any(value => value.IsString && regex.IsMatch(value.AsString));
        }
    }
}
