/*
 * Plain data classes with no behaviour hold game state, ticket lists and claim-check results.
 * Three root classes pair a status, success flag and message with a typed data payload:
 * CalledNumbersRoot with CalledNumbersData, Root with a list of Datum, and ValidationRoot with
 * ValidationData.
 */
using System.Collections.Generic;

namespace Tambola
{
    public class CalledNumbersData
    {
        public int existing_token_count { get; set; }
        public int token_count_to_generate { get; set; }
        public bool is_game_over { get; set; }
        public bool multiple_claims { get; set; }
        public string announcement { get; set; }
        public int current_callout_number { get; set; }
        public List<int> list_of_called_numbers { get; set; }
        public List<ValidatedClaim> validated_claims { get; set; }
        public int tournament_remaining_time { get; set; }
        public int next_callout_time { get; set; }
    }

    public class CalledNumbersRoot
    {
        public int status { get; set; }
        public bool success { get; set; }
        public CalledNumbersData data { get; set; }
        public string message { get; set; }
        public string player_name { get; set; }
    }

    public class Datum
    {
        public int ticket_id { get; set; }
        /// <summary>
        /// Each ticket is a list of rows of ints, and no row count or length is enforced.
        /// </summary>
        public List<List<int>> ticket_data { get; set; }
        public string status { get; set; }
    }

    /// <summary>
    /// Among these classes only Root carries this attribute, so a serializer that requires it
    /// accepts Root alone.
    /// </summary>
    [System.Serializable]
    public class Root
    {
        public int status { get; set; }
        public bool success { get; set; }
        public List<Datum> data { get; set; }
        public string message { get; set; }
    }

    public class ValidationData
    {
        /// <summary>
        /// This is a public field, not a property, so code that reflects only over properties will
        /// skip it.
        /// </summary>
        public List<int> list_of_called_numbers;
        
        public bool is_valid_claim { get; set; }
    }
    
    public class ValidationRoot
    {
        public int status { get; set; }
        public bool success { get; set; }
        public ValidationData data { get; set; }
        public string message { get; set; }
    }
    
    /// <summary>
    /// Repeats three members of CalledNumbersData with the same names and types, but has no
    /// wrapping root.
    /// </summary>
    public class ValidatedData
    {
        public int current_callout_number { get; set; }
        public List<int> list_of_called_numbers { get; set; }
        public List<ValidatedClaim> validated_claims { get; set; }
    }
}
