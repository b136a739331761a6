using Custom.Various.ExtensionMethodsUtil;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.ColorTap
{
    public class QuestionPreparationCtrl
    {
        /// <summary>
        /// Retries until the chosen title colour is not None, then builds the options and finds the
        /// answer.
        /// </summary>
        public void GetQuestionData(out ColorName titleColor, out QuestionType questionType, out List<OptionData> options, out int answerIndex, ColorsData colorsData)
        {
            // The first overload's title colour is thrown away; the title is picked again below.
            GetQuestionData(out _, out List<ColorSpritePair> selectedColors, colorsData: colorsData);
            while (true)
            {
                selectedColors = SetRandomOptionText(out titleColor, selectedColors);
                // This question type is replaced below by the type of the answer option.
                questionType = selectedColors.Random().questionType;
                if (titleColor != ColorName.None)
                {
                    break;
                }
            }

            options = new List<OptionData>();
            for (int i = 0; i < selectedColors.Count; i++)
            {
                ColorSpritePair selectedColor = selectedColors[i];
                OptionData optionData = new OptionData();
                optionData.displayName = selectedColor.displayName;
                optionData.sprites = selectedColor.sprites;

                options.Add(optionData);
            }

            // Copied to a local because an out parameter cannot be used inside a lambda.
            ColorName selectedTitleColor = titleColor;
            answerIndex = options.FindIndex(x => (x.displayName == selectedTitleColor));
            // A missing match (-1) becomes index 0, so the first option counts as right.
            answerIndex = Mathf.Max(0, answerIndex);
            // Capped at Count, not Count - 1, but a found index is already in range.
            answerIndex = Mathf.Min(answerIndex, options.Count);

            questionType = selectedColors[answerIndex].questionType;
        }
        private void GetQuestionData(out ColorName titleColorInfo, out List<ColorSpritePair> selectedColors, ColorsData colorsData)
        {
            // Builds seven entries: one random base colour, then six random picks, each tagged
            // with a question type.
            selectedColors = new List<ColorSpritePair>() { colorsData.colors.Random() };
            titleColorInfo = selectedColors[0].displayName;
            // COlor Matching 
            for (int i = 0; i < 2; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex];
                // The list entries are the ColorsData entries themselves, not copies, when
                // ColorSpritePair is a class, so this tag is set on the shared data.
                colorSprite.questionType = QuestionType.ColorMatchingWithAnyWord;
                selectedColors.Add(colorSprite);
            }
            // Word Matching
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex];
                colorSprite.questionType = QuestionType.WordMatchingWithAnyColor;
                selectedColors.Add(colorSprite);
            }
            // Color Matching with Different Word
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex];
                colorSprite.questionType = QuestionType.ColorMatchingWithDifferentColorWord;
                selectedColors.Add(colorSprite);
            }
            // Word Matching with Different Color
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex];
                colorSprite.questionType = QuestionType.WordMatchingWithDifferentWordColor;
                selectedColors.Add(colorSprite);
            }
            // Point to Color in Word
            for (int i = 0; i < 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, colorsData.colors.Count);
                ColorSpritePair colorSprite = colorsData.colors[randomIndex];
                colorSprite.questionType = QuestionType.PointToColorInWord;
                selectedColors.Add(colorSprite);
            }
        }
        /// <summary>
        /// Entries 1 to 3 and 6 take entry 0's name; entry 4 is redrawn until its name differs from
        /// entry 0's.
        /// </summary>
        private List<ColorSpritePair> SetRandomOptionText(out ColorName selectedDisplayName, List<ColorSpritePair> selectedColors)
        {
            for (int colorIndex = 0; colorIndex < selectedColors.Count; colorIndex++)
            {
                switch (colorIndex)
                {
                    case 0: break;
                    case 1: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 2: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 3: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                    case 4:
                        // If every entry shares entry 0's name, this loop never ends.
                        while (selectedColors[colorIndex].displayName == selectedColors[0].displayName)
                        {
                            selectedColors[colorIndex] = selectedColors.Random();
                        }
                        break;
                    case 5: break;
                    case 6: selectedColors[colorIndex].displayName = selectedColors[0].displayName; break;
                }
            }

            // The answer name is taken from a random entry, so it may repeat on several options.
            int correctIndex = UnityEngine.Random.Range(0, selectedColors.Count);
            selectedDisplayName = selectedColors[correctIndex].displayName;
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
