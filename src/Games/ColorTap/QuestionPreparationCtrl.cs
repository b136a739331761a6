/*
 * Builds one colour question: seven entries copied from the colour data, each tagged by position
 * with a question type, have their shown names rearranged so the answer's name sits on one entry
 * only. That entry's index and tag become the answer and the question type. GetQuestionData calls
 * the builder, then the name shuffler until the answer name is not None, then turns the entries
 * into options. The redraw loops end only if the colour data holds at least two different names.
 */
using Custom.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.ColorTap
{
    public class QuestionPreparationCtrl
    {
        /// <summary>
        /// Outputs: titleColor is the answer name, options are seven name-and-sprite entries,
        /// answerIndex points at the one entry showing the answer name, and questionType is that
        /// entry's tag.
        /// </summary>
        public void GetQuestionData(out ColorName titleColor, out QuestionType questionType, out List<OptionData> options, out int answerIndex, ColorsData colorsData)
        {
            // The title from the builder is discarded; the answer name is chosen by
            // SetRandomOptionText instead.
            GetQuestionData(out _, out List<ColorSpritePair> selectedColors, colorsData: colorsData);
            // Each pass rewrites the names on the same list, and the loop repeats only while the
            // answer name is ColorName.None.
            while (true)
            {
                selectedColors = SetRandomOptionText(out titleColor, selectedColors, colorsData);
                questionType = selectedColors.PickRandom().questionType;
                if (titleColor != ColorName.None)
                {
                    break;
                }
            }

            options = new List<OptionData>();
            for (int i = 0; i < selectedColors.Count; i++)
            {
                ColorSpritePair selectedColor = selectedColors[i];
                // Options carry only the name and the sprite list; the question-type tag stays on
                // selectedColors.
                OptionData optionData = new OptionData();
                optionData.displayName = selectedColor.displayName;
                optionData.sprites = selectedColor.sprites;

                options.Add(optionData);
            }

            ColorName selectedTitleColor = titleColor;
            // Since only the answer entry shows the answer name, this finds that entry, e.g.
            // correctIndex 3 gives answerIndex 3.
            answerIndex = options.FindIndex(x => (x.displayName == selectedTitleColor));
            // Keeps the index at least 0, so a failed search (-1) would point at the first option.
            answerIndex = Mathf.Max(0, answerIndex);
            answerIndex = Mathf.Min(answerIndex, options.Count);

            // The question type follows the answer entry: index 3 gives WordMatchingWithAnyColor,
            // 6 gives PointToColorInWord, and 0 keeps whatever tag the copied base colour holds.
            questionType = selectedColors[answerIndex].questionType;
        }
        private void GetQuestionData(out ColorName titleColorInfo, out List<ColorSpritePair> selectedColors, ColorsData colorsData)
        {
            // Builds seven entries: one random base colour, then six random picks, each tagged
            // with a question type. Each is a copy, so tags and names stay with this question.
            selectedColors = new List<ColorSpritePair>() { colorsData.colors.PickRandom().Copy() };
            // Tags are fixed by position: entries 1 and 2 ColorMatchingWithAnyWord, 3
            // WordMatchingWithAnyColor, 4 ColorMatchingWithDifferentColorWord, 5
            // WordMatchingWithDifferentWordColor, 6 PointToColorInWord.
            titleColorInfo = selectedColors[0].displayName;
            // COlor Matching 
            for (int i = 0; i < 2; i++)
            {
                // Range with ints excludes the upper bound, so any index from 0 to Count minus 1
                // can come out; the data must hold at least one colour.
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex].Copy();
                colorSprite.questionType = QuestionType.ColorMatchingWithAnyWord;
                selectedColors.Add(colorSprite);
            }
            // Word Matching
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex].Copy();
                colorSprite.questionType = QuestionType.WordMatchingWithAnyColor;
                selectedColors.Add(colorSprite);
            }
            // Color Matching with Different Word
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex].Copy();
                colorSprite.questionType = QuestionType.ColorMatchingWithDifferentColorWord;
                selectedColors.Add(colorSprite);
            }
            // Word Matching with Different Color
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex].Copy();
                colorSprite.questionType = QuestionType.WordMatchingWithDifferentWordColor;
                selectedColors.Add(colorSprite);
            }
            // Point to Color in Word
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex].Copy();
                colorSprite.questionType = QuestionType.PointToColorInWord;
                selectedColors.Add(colorSprite);
            }
        }
        /// <summary>
        /// Entries 1 to 3 and 6 take entry 0's name; entry 4 is redrawn until its name differs from
        /// entry 0's. The answer's name is then left on the answer's entry only.
        /// </summary>
        private List<ColorSpritePair> SetRandomOptionText(out ColorName selectedDisplayName, List<ColorSpritePair> selectedColors, ColorsData colorsData)
        {
            for (int colorIndex = 0; colorIndex < selectedColors.Count; colorIndex++)
            {
                switch (colorIndex)
                {
                    // Entries 0 and 5 keep the names they were copied with.
                    case 0: break;
                    case 1: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 2: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 3: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 4:
                        // Drawn from all colours, so this ends as long as the data holds two.
                        while (selectedColors[colorIndex].displayName == selectedColors[0].displayName)
                        {
                            selectedColors[colorIndex].displayName = colorsData.colors.PickRandom().displayName;
                        }
                        break;
                    case 5: break;
                    case 6: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                }
            }

            // The answer name is taken from a random entry; every other entry showing it is redrawn,
            // so the answer's word is on one tile only.
            int correctIndex = UnityEngine.Random.Range(0, selectedColors.Count);
            // Example: if correctIndex is 2, the answer is entry 0's name, which entries 0, 1, 3
            // and 6 also hold after the switch, so those are redrawn; entry 5 only if it matches
            // by chance.
            selectedDisplayName = selectedColors[correctIndex].displayName;
            for (int colorIndex = 0; colorIndex < selectedColors.Count; colorIndex++)
            {
                // Ends only when the colour data holds a name other than the answer.
                while (colorIndex != correctIndex && selectedColors[colorIndex].displayName == selectedDisplayName)
                {
                    selectedColors[colorIndex].displayName = colorsData.colors.PickRandom().displayName;
                }
            }
            return selectedColors;
        }
        /// Not Used
        private List<int> GetSelectedOptions(int totalAvailableColors, int optionsCount)
        {
            List<int> selectedIndexes = new List<int>();
            int maxColorsInRandomSet = totalAvailableColors;


            for (int colorIndex = 0; colorIndex < optionsCount; colorIndex++)
            {
                int selectedIndex;

                // Redraws until it finds an index not yet taken, so it ends only while
                // optionsCount is at most totalAvailableColors; e.g. 3 of 5 gives three distinct
                // indices below 5.
                while (true)
                {
                    selectedIndex = UnityEngine.Random.Range(0, maxColorsInRandomSet);
                    if (!selectedIndexes.Contains(selectedIndex))
                    {
                        break;
                    }
                }

                selectedIndexes.Add(selectedIndex);
            }

            return selectedIndexes;
        }
    }
}
