/*
 * Holds move predicates that Validate accepts only when all of them hold.
 */
using System;
using System.Linq;
using LanvoRio.Engine;

namespace LanvoRio.Engine
{
    public class Rule
    {
        readonly Predicate<Movement>[] _predicates;

        public int Id { get; set; }

        internal Rule(params Predicate<Movement>[] predicates)
        {
            _predicates = predicates;
        }

        /// <summary>
        /// Id stays 0 unless this constructor is used.
        /// </summary>
        internal Rule(int id, params Predicate<Movement>[] predicates) : this(predicates)
        {
            Id = id;
        }

        public bool Validate(Movement move)
        {
            // A rule with no predicates accepts every move.
            return _predicates.Where(p => !p(move)).Any() == false;
        }
    }
}
